/*
 * Holds references to the UI of a Halloween-themed slot screen, including its buttons, jackpot
 * texts and frames, pay lines, line scores, twinkling lights, pumpkin lights with bet-quota
 * labels, the jackpot TV, the big-win panel, sprite sets, fonts and a test panel, so other scripts
 * can reach them through read-only properties. Most properties return the serialized field when
 * the inspector filled it. When the field is null, they look the object up once under this
 * transform with a path built from the constants below, and cache the result in the field. Sprite,
 * font, animator-controller, line-score and test-UI properties have no such fallback and return
 * whatever the inspector assigned.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Halloween Module
/// </summary>
public class HalloweenModule : MonoBehaviour
{
    #region Path

    /// <summary>
    /// Each constant is a path prefix relative to this object's transform and ends with a slash, so
    /// appending a child name gives a full hierarchy path. For example, sButtonPath + "Back"
    /// becomes "Button/Back". Renaming or moving objects in the scene without updating these
    /// strings makes the lazy lookups below fail.
    /// </summary>
    private const string sButtonPath = "Button/";
    private const string sJPPath = "JP/";
    private const string sLinePath = "Line/";
    private const string sDoubleLightPath = "DoubleLight/";
    private const string sLightPumpkinPath = "LightPumpkin/";
    /// <summary>
    /// These two prefixes reach two levels down under BottomBar. For example, sBottomButton +
    /// "Spin/Start" resolves to "BottomBar/Button/Spin/Start", and sInformation + "Score/TextScore"
    /// resolves to "BottomBar/Information/Score/TextScore".
    /// </summary>
    private const string sInformation = "BottomBar/Information/";
    private const string sBottomButton = "BottomBar/Button/";

    #endregion

    
    //Script
    [SerializeField] private GameObject _Slot;
    /// <summary>
    /// An inspector assignment always takes precedence. The getter only searches for the
    /// "HalloweenAnim" child when this field is still null.
    /// </summary>
    [SerializeField] private HalloweenAnimation _halloweenAnim;

    
    //Button
    [SerializeField] private GameObject _BtnBacktoLobby;
    /// <summary>
    /// Both navigation buttons sit under the "Button/" prefix. BtnBacktoLobby looks for
    /// "Button/BackToLobby" and BtnBack looks for "Button/Back".
    /// </summary>
    [SerializeField] private GameObject _BtnBack;
    
    //BottomBarButton
    [SerializeField] private GameObject _BtnStart;
    [SerializeField] private GameObject _BtnStop;
    [SerializeField] private GameObject _BtnScore;
    [SerializeField] private GameObject _BtnBet;
    [SerializeField] private GameObject _BtnBetMax;
    [SerializeField] private GameObject _BtnRecord;
    [SerializeField] private GameObject _BtnIntroduction;
    [SerializeField] private GameObject _BtnAutoPlay;
    [SerializeField] private GameObject _BtnAutoPlayStop;
    /// <summary>
    /// The getter resolves this field from the AutoPlayState child of the Spin group, which it
    /// shares with the Start, Stop and Score buttons.
    /// </summary>
    [SerializeField] private GameObject _BtnSpinAutoState;
    [SerializeField] private GameObject _BtnBetAutoState;
    [SerializeField] private GameObject _BtnBetMaxAutoState;
    [SerializeField] private GameObject _BtnRecordAutoState;
    [SerializeField] private GameObject _BtnIntroductionAutoState;
    
    //Bottom
    [SerializeField] private Text _textJPVampire;
    [SerializeField] private Text _textJPWitch;
    [SerializeField] private Text _textJPScarecrow;
    [SerializeField] private Text _textJPZombie;
    /// <summary>
    /// The eight line objects are looked up as "Line/Line1" through "Line/Line8", so the number in
    /// each field name must match its child's name.
    /// </summary>
    [SerializeField] private GameObject _Line1;
    [SerializeField] private GameObject _Line2;
    [SerializeField] private GameObject _Line3;
    [SerializeField] private GameObject _Line4;
    [SerializeField] private GameObject _Line5;
    [SerializeField] private GameObject _Line6;
    [SerializeField] private GameObject _Line7;
    [SerializeField] private GameObject _Line8;

    //Line Score
    [SerializeField] private Text _LineScore1;
    /// <summary>
    /// None of the eight line-score texts has a Find fallback. If a slot is left empty in the
    /// inspector, its getter returns null.
    /// </summary>
    [SerializeField] private Text _LineScore2;
    [SerializeField] private Text _LineScore3;
    [SerializeField] private Text _LineScore4;
    [SerializeField] private Text _LineScore5;
    [SerializeField] private Text _LineScore6;
    [SerializeField] private Text _LineScore7;
    [SerializeField] private Text _LineScore8;
    
    //DoubleLight
    [SerializeField] private ImageTwinkle _LightVamPire;
    /// <summary>
    /// Each light is taken as the ImageTwinkle component of a "DoubleLight/light…" child. If that
    /// child has no such component, the field stays null.
    /// </summary>
    [SerializeField] private ImageTwinkle _LightWitch;
    [SerializeField] private ImageTwinkle _LightScarecrow;
    [SerializeField] private ImageTwinkle _LightZombie;
    [SerializeField] private ImageTwinkle _LightBatRed;
    [SerializeField] private ImageTwinkle _LightCatBlue;
    [SerializeField] private ImageTwinkle _LightGhost;
    [SerializeField] private ImageTwinkle _LightPot;
    [SerializeField] private ImageTwinkle _LightRedPotion;
    [SerializeField] private ImageTwinkle _LightBone;
    [SerializeField] private ImageTwinkle _LightPumpkin;
    [SerializeField] private ImageTwinkle _LightFrog;

    //light Pumpkin
    [SerializeField] private Image _LP1;
    [SerializeField] private Image _LP2;
    [SerializeField] private Image _LP3;
    [SerializeField] private Image _LP4;
    [SerializeField] private Image _LP5;
    [SerializeField] private Image _LP6;
    [SerializeField] private Image _LP7;
    [SerializeField] private Image _LP8;

    /// <summary>
    /// The bet-quota labels sit beside the LP images under the same "LightPumpkin/" parent, and the
    /// digit in each name pairs a label with its light. For example, BetQuota3 is found at
    /// "LightPumpkin/BetQuota3" and LP3 at "LightPumpkin/Light3".
    /// </summary>
    [SerializeField] private Text _BetQuotaLP1;
    [SerializeField] private Text _BetQuotaLP2;
    [SerializeField] private Text _BetQuotaLP3;
    [SerializeField] private Text _BetQuotaLP4;
    [SerializeField] private Text _BetQuotaLP5;
    [SerializeField] private Text _BetQuotaLP6;
    [SerializeField] private Text _BetQuotaLP7;
    [SerializeField] private Text _BetQuotaLP8;

    //Slot
    [SerializeField] private Animator _animSlotFrame;
    /// <summary>
    /// These four images are the jackpot frames found at "JP/Frame…", while the matching jackpot
    /// amounts are the Text fields declared earlier.
    /// </summary>
    [SerializeField] private Image _imageJPVampire;
    [SerializeField] private Image _imageJPWitch;
    [SerializeField] private Image _imageJPScarecrow;
    [SerializeField] private Image _imageJPZombie;
    /// <summary>
    /// The machine ID, score and bet-quota texts live under the Information bar. The auto-play text
    /// instead lives under the auto-play Stop button.
    /// </summary>
    [SerializeField] private Text _textMachineID;
    [SerializeField] private Text _textAutoPlay;
    [SerializeField] private Text _textScore;
    [SerializeField] private Text _TextBetQuota;

    //JPTV
    [SerializeField] private Animator _animJPTVAnimator;
    /// <summary>
    /// This image and the animator above are both taken from the single "JPTV" child, so they refer
    /// to components on the same object.
    /// </summary>
    [SerializeField] private Image _imageJPTV;

    //BigWinUI
    [SerializeField] private Animator _animBigWinPlay;
    /// <summary>
    /// Both the sprite image and the text are children of "BigWinUI", whose own Animator is the one
    /// cached in _animBigWinPlay.
    /// </summary>
    [SerializeField] private Image _imageBigWin;
    [SerializeField] private Text _textBigWin;

    //[Sprite]
    [SerializeField] private Sprite[] _spriteFrog;
    /// <summary>
    /// The sprite arrays are returned as-is by their getters. Because arrays are reference types,
    /// writing into an element through any getter changes what every other caller sees.
    /// </summary>
    [SerializeField] private Sprite[] _spritePot;
    [SerializeField] private Sprite[] _spriteZombie;
    [SerializeField] private Sprite[] _spritePumpkin;
    [SerializeField] private Sprite[] _spriteGhost;
    [SerializeField] private Sprite[] _spriteScarecrow;
    [SerializeField] private Sprite[] _spriteBone;
    [SerializeField] private Sprite[] _spriteCatBlue;
    [SerializeField] private Sprite[] _spriteWitch;
    [SerializeField] private Sprite[] _spriteRedPotion;
    [SerializeField] private Sprite[] _spriteBatRed;
    [SerializeField] private Sprite[] _spriteVampire;
    [SerializeField] private Sprite[] _spritePumpkinLight;
    
    [SerializeField] private Sprite[] _spriteJPVampire;
    [SerializeField] private Sprite[] _spriteJPWitch; 
    [SerializeField] private Sprite[] _spriteJPScarecrow; 
    [SerializeField] private Sprite[] _spriteJPZombie;

    [SerializeField] private Sprite[] _spriteBigWin;

    //Font
    [SerializeField] private Font[] _FontNum;

    //Slot Animator
    [SerializeField] private RuntimeAnimatorController[] _SlotAnim;

    
    //======以下為TestUI的部分========
    [SerializeField] private InputField _ifBetCount;
    /// <summary>
    /// The test-panel references are exposed through plain getters with no lookup fallback, so each
    /// must be wired in the inspector.
    /// </summary>
    [SerializeField] private Text _textSpinResult;
    [SerializeField] private GameObject _btnSpin;
    [SerializeField] private Text _textRest;
    [SerializeField] private GameObject _TestUIGroup;
    [SerializeField] private GameObject _btnRest;
    [SerializeField] private GameObject _btnTestUI;
    [SerializeField] private GameObject _btnCloseTestUI;
    [SerializeField] private GameObject _btnRecord;
    /// <summary>
    /// This is a public field with no getter or lookup. It is whatever the inspector or other code
    /// assigns.
    /// </summary>
    public GameObject JPEff;
    
    
    public Text SpinResult
    {
        get { return _textSpinResult; }
    }

    public GameObject SpinBtn
    {
        get { return _btnSpin; }
    }

    public InputField BetCount
    {
        get { return _ifBetCount; }
    }

    /// <summary>
    /// Reset returns the _textRest label as it stands.
    /// </summary>
    public Text Reset
    {
        get { return _textRest; }
    }

    public GameObject TestUIGroup
    {
        get { return _TestUIGroup; }
    }

    public GameObject RestBtn
    {
        get { return _btnRest; }
    }

    public GameObject TestBtn
    {
        get { return _btnTestUI; }
    }

    public GameObject BtnCloseTestUI
    {
        get { return _btnCloseTestUI; }
    }

    public GameObject BtnRecordTest
    {
        get { return _btnRecord; }
    }

    /// <summary>
    /// This is the lazy-lookup pattern shared by most getters below: check the cached field, search
    /// the hierarchy only when it is null, then return the cache.
    /// </summary>
    public GameObject Slot
    {
        get
        {
            // Unity's overloaded equality makes a destroyed object compare equal to null. A cached
            // reference whose object was destroyed therefore triggers a fresh search instead of
            // being returned.
            if (_Slot == null)
            {
                // Transform.Find returns null when no child matches "Slot". Reading .gameObject
                // then throws a NullReferenceException here instead of the getter returning null.
                _Slot = transform.Find("Slot").gameObject;
            }
            return _Slot;
        }
    }

    public HalloweenAnimation HalloweenAnimation
    {
        get
        {
            if (_halloweenAnim == null)
            {
                // GetComponent yields null when "HalloweenAnim" exists but lacks the component.
                // The field then stays null, and every later access repeats the search.
                _halloweenAnim = transform.Find("HalloweenAnim").GetComponent<HalloweenAnimation>();
            }
            return _halloweenAnim;
        }
    }

    public GameObject BtnBacktoLobby
    {
        get
        {
            if (_BtnBacktoLobby == null)
            {
                _BtnBacktoLobby = transform.Find(sButtonPath + "BackToLobby").gameObject;
            }
            return _BtnBacktoLobby;
        }
    }

    public GameObject BtnBack
    {
        get
        {
            if (_BtnBack == null)
            {
                _BtnBack = transform.Find(sButtonPath + "Back").gameObject;
            }
            return _BtnBack;
        }
    }

    public GameObject BtnStart
    {
        get
        {
            if (_BtnStart == null)
            {
                // Start, Stop and Score share the "Spin/" subgroup, so all three lookups fail
                // together if that group is renamed.
                _BtnStart = transform.Find(sBottomButton + "Spin/Start").gameObject;
            }

            return _BtnStart;
        }
    }

    public GameObject BtnStop
    {
        get
        {
            if (_BtnStop == null)
            {
                _BtnStop = transform.Find(sBottomButton + "Spin/Stop").gameObject;
            }

            return _BtnStop;
        }
    }

    public GameObject BtnScore
    {
        get
        {
            if (_BtnScore == null)
            {
                _BtnScore = transform.Find(sBottomButton + "Spin/Score").gameObject;
            }

            return _BtnScore;
        }
    }

    public GameObject BtnBet
    {
        get
        {
            if (_BtnBet == null)
            {
                _BtnBet = transform.Find(sBottomButton + "Bet").gameObject;
            }

            return _BtnBet;
        }
    }

    public GameObject BtnBetMax
    {
        get
        {
            if (_BtnBetMax == null)
            {
                _BtnBetMax = transform.Find(sBottomButton + "BetMax").gameObject;
            }

            return _BtnBetMax;
        }
    }

    public GameObject BtnRecord
    {
        get
        {
            if (_BtnRecord == null)
            {
                _BtnRecord = transform.Find(sBottomButton + "Record").gameObject;
            }

            return _BtnRecord;
        }
    }

    public GameObject BtnIntroduction
    {
        get
        {
            if (_BtnIntroduction == null)
            {
                _BtnIntroduction = transform.Find(sBottomButton + "Introduction").gameObject;
            }

            return _BtnIntroduction;
        }
    }

    public GameObject BtnAutoPlay
    {
        get
        {
            if (_BtnAutoPlay == null)
            {
                // The Auto and Stop buttons are siblings under "BottomBar/Button/AutoPlay/".
                _BtnAutoPlay = transform.Find(sBottomButton + "AutoPlay/Auto").gameObject;
            }

            return _BtnAutoPlay;
        }
    }

    public GameObject BtnAutoPlayStop
    {
        get
        {
            if (_BtnAutoPlayStop == null)
            {
                _BtnAutoPlayStop = transform.Find(sBottomButton + "AutoPlay/Stop").gameObject;
            }
            return _BtnAutoPlayStop;
        }
    }

    public GameObject BtnSpinAutoState
    {
        get
        {
            if (_BtnSpinAutoState == null)
            {
                // The AutoPlayState child is resolved from "BottomBar/Button/Spin/AutoPlayState".
                _BtnSpinAutoState = transform.Find(sBottomButton + "Spin/AutoPlayState").gameObject;
            }
            return _BtnSpinAutoState;
        }
    }



    public Text JPVampire
    {
        get
        {
            if (_textJPVampire == null)
            {
                // GetComponentInChildren returns the first Text on "JP/TextVampire" or its
                // descendants. The label may therefore sit on a nested child, and if several
                // exist, the first one found wins.
                _textJPVampire = transform.Find(sJPPath + "TextVampire").GetComponentInChildren<Text>();
            }

            return _textJPVampire;
        }
    }

    public Text JPWitch
    {
        get
        {
            if (_textJPWitch == null)
            {
                _textJPWitch = transform.Find(sJPPath + "TextWitch").GetComponentInChildren<Text>();
            }

            return _textJPWitch;
        }
    }

    public Text JPScarecrow
    {
        get
        {
            if (_textJPScarecrow == null)
            {
                _textJPScarecrow = transform.Find(sJPPath + "TextScarecrow").GetComponentInChildren<Text>();
            }

            return _textJPScarecrow;
        }
    }


    public Text JPZombie
    {
        get
        {
            if (_textJPZombie == null)
            {
                _textJPZombie = transform.Find(sJPPath + "TextZombie").GetComponentInChildren<Text>();
            }

            return _textJPZombie;
        }
    }

    public GameObject Line1
    {
        get
        {
            if (_Line1 == null)
            {
                _Line1 = transform.Find(sLinePath + "Line1").gameObject;
            }

            return _Line1;
        }
    }

    public GameObject Line2
    {
        get
        {
            if (_Line2 == null)
            {
                _Line2 = transform.Find(sLinePath + "Line2").gameObject;
            }

            return _Line2;
        }
    }

    public GameObject Line3
    {
        get
        {
            if (_Line3 == null)
            {
                _Line3 = transform.Find(sLinePath + "Line3").gameObject;
            }

            return _Line3;
        }
    }

    public GameObject Line4
    {
        get
        {
            if (_Line4 == null)
            {
                _Line4 = transform.Find(sLinePath + "Line4").gameObject;
            }

            return _Line4;
        }
    }

    public GameObject Line5
    {
        get
        {
            if (_Line5 == null)
            {
                _Line5 = transform.Find(sLinePath + "Line5").gameObject;
            }

            return _Line5;
        }
    }

    public GameObject Line6
    {
        get
        {
            if (_Line6 == null)
            {
                _Line6 = transform.Find(sLinePath + "Line6").gameObject;
            }

            return _Line6;
        }
    }

    public GameObject Line7
    {
        get
        {
            if (_Line7 == null)
            {
                _Line7 = transform.Find(sLinePath + "Line7").gameObject;
            }

            return _Line7;
        }
    }

    public GameObject Line8
    {
        get
        {
            if (_Line8 == null)
            {
                _Line8 = transform.Find(sLinePath + "Line8").gameObject;
            }

            return _Line8;
        }
    }


    /// <summary>
    /// The line-score getters only return the serialized fields. Unlike Line1 to Line8, they never
    /// search the hierarchy.
    /// </summary>
    public Text LineScore1
    {
        get { return _LineScore1; }
    }

    public Text LineScore2
    {
        get { return _LineScore2; }
    }

    public Text LineScore3
    {
        get { return _LineScore3; }
    }

    public Text LineScore4
    {
        get { return _LineScore4; }
    }

    public Text LineScore5
    {
        get { return _LineScore5; }
    }

    public Text LineScore6
    {
        get { return _LineScore6; }
    }

    public Text LineScore7
    {
        get { return _LineScore7; }
    }

    public Text LineScore8
    {
        get { return _LineScore8; }
    }




    public ImageTwinkle LightVamPire
    {
        get
        {
            if (_LightVamPire == null)
            {
                // The child names use a lowercase "light" prefix, e.g. "DoubleLight/lightVampire".
                // Each lookup expects an ImageTwinkle component on that child.
                _LightVamPire = transform.Find(sDoubleLightPath + "lightVampire").GetComponent<ImageTwinkle>();
            }
            return _LightVamPire;
        }
    }

    public ImageTwinkle LightWitch
    {
        get
        {
            if (_LightWitch == null)
            {
                _LightWitch = transform.Find(sDoubleLightPath + "lightWitch").GetComponent<ImageTwinkle>();
            }
            return _LightWitch;
        }
    }

    public ImageTwinkle LightScarecrow
    {
        get
        {
            if (_LightScarecrow == null)
            {
                _LightScarecrow = transform.Find(sDoubleLightPath + "lightScarecrow").GetComponent<ImageTwinkle>();
            }
            return _LightScarecrow;
        }
    }

    public ImageTwinkle LightZombie
    {
        get
        {
            if (_LightZombie == null)
            {
                _LightZombie = transform.Find(sDoubleLightPath + "lightZombie").GetComponent<ImageTwinkle>();
            }
            return _LightZombie;
        }
    }

    public ImageTwinkle LightBatRed
    {
        get
        {
            if (_LightBatRed == null)
            {
                _LightBatRed = transform.Find(sDoubleLightPath + "lightBatRed").GetComponent<ImageTwinkle>();
            }
            return _LightBatRed;
        }
    }

    public ImageTwinkle LightCatBlue
    {
        get
        {
            if (_LightCatBlue == null)
            {
                _LightCatBlue = transform.Find(sDoubleLightPath + "lightCatBlue").GetComponent<ImageTwinkle>();
            }
            return _LightCatBlue;
        }
    }

    public ImageTwinkle LightGhost
    {
        get
        {
            if (_LightGhost == null)
            {
                _LightGhost = transform.Find(sDoubleLightPath + "lightGhost").GetComponent<ImageTwinkle>();
            }
            return _LightGhost;
        }
    }

    public ImageTwinkle LightPot
    {
        get
        {
            if (_LightPot == null)
            {
                _LightPot = transform.Find(sDoubleLightPath + "lightPot").GetComponent<ImageTwinkle>();
            }
            return _LightPot;
        }
    }

    public ImageTwinkle LightRedPotion
    {
        get
        {
            if (_LightRedPotion == null)
            {
                _LightRedPotion = transform.Find(sDoubleLightPath + "lightRedPotion").GetComponent<ImageTwinkle>();
            }
            return _LightRedPotion;
        }
    }

    public ImageTwinkle LightBone
    {
        get
        {
            if (_LightBone == null)
            {
                _LightBone = transform.Find(sDoubleLightPath + "lightBone").GetComponent<ImageTwinkle>();
            }
            return _LightBone;
        }
    }

    public ImageTwinkle LightPumpkin
    {
        get
        {
            if (_LightPumpkin == null)
            {
                _LightPumpkin = transform.Find(sDoubleLightPath + "lightPumpkin").GetComponent<ImageTwinkle>();
            }
            return _LightPumpkin;
        }
    }

    public ImageTwinkle LightFrog
    {
        get
        {
            if (_LightFrog == null)
            {
                _LightFrog = transform.Find(sDoubleLightPath + "lightFrog").GetComponent<ImageTwinkle>();
            }
            return _LightFrog;
        }
    }


    public Image LP1
    {
        get
        {
            if (_LP1 == null)
            {
                // The property is named LP1 while its child is named "Light1". The getter takes
                // the child's Image component, leaving the field null if there is none.
                _LP1 = transform.Find(sLightPumpkinPath + "Light1").GetComponent<Image>();
            }
            return _LP1;
        }
    }

    public Image LP2
    {
        get
        {
            if (_LP2 == null)
            {
                _LP2 = transform.Find(sLightPumpkinPath + "Light2").GetComponent<Image>();
            }
            return _LP2;
        }
    }

    public Image LP3
    {
        get
        {
            if (_LP3 == null)
            {
                _LP3 = transform.Find(sLightPumpkinPath + "Light3").GetComponent<Image>();
            }
            return _LP3;
        }
    }

    public Image LP4
    {
        get
        {
            if (_LP4 == null)
            {
                _LP4 = transform.Find(sLightPumpkinPath + "Light4").GetComponent<Image>();
            }
            return _LP4;
        }
    }

    public Image LP5
    {
        get
        {
            if (_LP5 == null)
            {
                _LP5 = transform.Find(sLightPumpkinPath + "Light5").GetComponent<Image>();
            }
            return _LP5;
        }
    }

    public Image LP6
    {
        get
        {
            if (_LP6 == null)
            {
                _LP6 = transform.Find(sLightPumpkinPath + "Light6").GetComponent<Image>();
            }
            return _LP6;
        }
    }

    public Image LP7
    {
        get
        {
            if (_LP7 == null)
            {
                _LP7 = transform.Find(sLightPumpkinPath + "Light7").GetComponent<Image>();
            }
            return _LP7;
        }
    }

    public Image LP8
    {
        get
        {
            if (_LP8 == null)
            {
                _LP8 = transform.Find(sLightPumpkinPath + "Light8").GetComponent<Image>();
            }
            return _LP8;
        }
    }


    public Text BetQuota1
    {
        get
        {
            if (_BetQuotaLP1 == null)
            {
                // This resolves to "LightPumpkin/BetQuota1" and reads the Text on that object
                // itself, not on its children.
                _BetQuotaLP1 = transform.Find(sLightPumpkinPath + "BetQuota1").GetComponent<Text>();
            }
            return _BetQuotaLP1;
        }
    }


    public Text BetQuota2
    {
        get
        {
            if (_BetQuotaLP2 == null)
            {
                _BetQuotaLP2 = transform.Find(sLightPumpkinPath + "BetQuota2").GetComponent<Text>();
            }
            return _BetQuotaLP2;
        }
    }


    public Text BetQuota3
    {
        get
        {
            if (_BetQuotaLP3 == null)
            {
                _BetQuotaLP3 = transform.Find(sLightPumpkinPath + "BetQuota3").GetComponent<Text>();
            }
            return _BetQuotaLP3;
        }
    }


    public Text BetQuota4
    {
        get
        {
            if (_BetQuotaLP4 == null)
            {
                _BetQuotaLP4 = transform.Find(sLightPumpkinPath + "BetQuota4").GetComponent<Text>();
            }
            return _BetQuotaLP4;
        }
    }


    public Text BetQuota5
    {
        get
        {
            if (_BetQuotaLP5 == null)
            {
                _BetQuotaLP5 = transform.Find(sLightPumpkinPath + "BetQuota5").GetComponent<Text>();
            }
            return _BetQuotaLP5;
        }
    }


    public Text BetQuota6
    {
        get
        {
            if (_BetQuotaLP6 == null)
            {
                _BetQuotaLP6 = transform.Find(sLightPumpkinPath + "BetQuota6").GetComponent<Text>();
            }
            return _BetQuotaLP6;
        }
    }


    public Text BetQuota7
    {
        get
        {
            if (_BetQuotaLP7 == null)
            {
                _BetQuotaLP7 = transform.Find(sLightPumpkinPath + "BetQuota7").GetComponent<Text>();
            }
            return _BetQuotaLP7;
        }
    }


    public Text BetQuota8
    {
        get
        {
            if (_BetQuotaLP8 == null)
            {
                _BetQuotaLP8 = transform.Find(sLightPumpkinPath + "BetQuota8").GetComponent<Text>();
            }
            return _BetQuotaLP8;
        }
    }


    /// <summary>
    /// The slot frame animator has no fallback, so it returns null unless the inspector assigned
    /// it.
    /// </summary>
    public Animator AnimSlotFrame
    {
        get { return _animSlotFrame; }
    }

    public Image JPFrameVampire
    {
        get
        {
            if (_imageJPVampire == null)
            {
                // This resolves to "JP/FrameVampire" and takes the Image directly on that object,
                // unlike the jackpot texts, which also search children.
                _imageJPVampire = transform.Find(sJPPath + "FrameVampire").GetComponent<Image>();
            }

            return _imageJPVampire;
        }
    }

    public Image JPFrameWitch
    {
        get
        {
            if (_imageJPWitch == null)
            {
                _imageJPWitch = transform.Find(sJPPath + "FrameWitch").GetComponent<Image>();
            }

            return _imageJPWitch;
        }
    }

    public Image JPFrameScarecrow
    {
        get
        {
            if (_imageJPScarecrow == null)
            {
                _imageJPScarecrow = transform.Find(sJPPath + "FrameScarecrow").GetComponent<Image>();
            }

            return _imageJPScarecrow;
        }
    }

    public Image JPFrameZombie
    {
        get
        {
            if (_imageJPZombie == null)
            {
                _imageJPZombie = transform.Find(sJPPath + "FrameZombie").GetComponent<Image>();
            }

            return _imageJPZombie;
        }
    }


    public Text MachineID
    {
        get
        {
            if (_textMachineID == null)
            {
                // With sInformation this becomes "BottomBar/Information/MachineID/TextMachineID".
                _textMachineID = transform.Find(sInformation + "MachineID/TextMachineID").GetComponent<Text>();
            }

            return _textMachineID;
        }
    }

    public Text AutoPlay
    {
        get
        {
            if (_textAutoPlay == null)
            {
                // The auto-play text is a child of the AutoPlay Stop button. Deactivating the Stop
                // object therefore also hides this text in the hierarchy.
                _textAutoPlay = transform.Find(sBottomButton + "AutoPlay/Stop/TextAutoPlay").GetComponent<Text>();
            }
            return _textAutoPlay;
        }
    }

    public Text Score
    {
        get
        {
            if (_textScore == null)
            {
                _textScore = transform.Find(sInformation + "Score/TextScore").GetComponent<Text>();
            }

            return _textScore;
        }
    }

    public Text BetQuota
    {
        get
        {
            if (_TextBetQuota == null)
            {
                _TextBetQuota = transform.Find(sInformation + "BetQuota/TextBetQuota").GetComponent<Text>();
            }

            return _TextBetQuota;
        }
    }

    public Animator JPTVAnimator
    {
        get
        {
            if (_animJPTVAnimator == null)
            {
                // This reads the Animator on "JPTV", the same object JPTVImage reads its Image
                // from.
                _animJPTVAnimator = transform.Find("JPTV").GetComponent<Animator>();
            }

            return _animJPTVAnimator;
        }
    }

    public Image JPTVImage
    {
        get
        {
            if (_imageJPTV == null)
            {
                _imageJPTV = transform.Find("JPTV").GetComponent<Image>();
            }

            return _imageJPTV;
        }
    }


    public Animator AnimBigWinPlay
    {
        get
        {
            if (_animBigWinPlay == null)
            {
                // The big-win animator is on the "BigWinUI" root, while ImageBigWin and TextBigWin
                // are taken from its "Sprite" and "Text" children.
                _animBigWinPlay = transform.Find("BigWinUI").GetComponent<Animator>();
            }

            return _animBigWinPlay;
        }
    }

    public Image ImageBigWin
    {
        get
        {
            if (_imageBigWin == null)
            {
                // This resolves "BigWinUI/Sprite" and takes its Image.
                _imageBigWin = transform.Find("BigWinUI/Sprite").GetComponent<Image>();
            }

            return _imageBigWin;
        }
    }

    public Text TextBigWin
    {
        get
        {
            if (_textBigWin == null)
            {
                // This resolves "BigWinUI/Text" and takes its Text component.
                _textBigWin = transform.Find("BigWinUI/Text").GetComponent<Text>();
            }

            return _textBigWin;
        }
    }


    /// <summary>
    /// From here on, the getters return inspector-assigned arrays with no lookup. An unassigned
    /// array reaches callers as null or empty, depending on how Unity serialized it.
    /// </summary>
    public Sprite[] SpriteFrog
    {
        get { return _spriteFrog; }
    }

    public Sprite[] SpritePot
    {
        get { return _spritePot; }
    }

    public Sprite[] SpriteZombie
    {
        get { return _spriteZombie; }
    }

    public Sprite[] SpritePumpkin
    {
        get { return _spritePumpkin; }
    }

    public Sprite[] SpriteGhost
    {
        get { return _spriteGhost; }
    }

    public Sprite[] SpriteScarecrow
    {
        get { return _spriteScarecrow; }
    }

    public Sprite[] SpriteBone
    {
        get { return _spriteBone; }
    }

    public Sprite[] SpriteCatBlue
    {
        get { return _spriteCatBlue; }
    }

    public Sprite[] SpriteWitch
    {
        get { return _spriteWitch; }
    }

    public Sprite[] SpriteRedPotion
    {
        get { return _spriteRedPotion; }
    }

    public Sprite[] SpriteBatRed
    {
        get { return _spriteBatRed; }
    }

    public Sprite[] SpriteVampire
    {
        get { return _spriteVampire; }
    }

    /// <summary>
    /// This returns the pumpkin-light sprite array, kept separate from the plain pumpkin set in
    /// SpritePumpkin.
    /// </summary>
    public Sprite[] SpritePumpkinLight
    {
        get { return _spritePumpkinLight; }
    }

    /// <summary>
    /// The four jackpot sprite arrays pair with the JPFrame images and jackpot texts of the same
    /// name.
    /// </summary>
    public Sprite[] SpriteJPVampire
    {
        get { return _spriteJPVampire; }
    }

    public Sprite[] SpriteJPWitch
    {
        get { return _spriteJPWitch; }
    }

    /// <summary>
    /// SpriteJPSacrecrow returns the _spriteJPScarecrow array.
    /// </summary>
    public Sprite[] SpriteJPSacrecrow
    {
        get { return _spriteJPScarecrow; }
    }

    public Sprite[] SpriteJPZombie
    {
        get { return _spriteJPZombie; }
    }

    /// <summary>
    /// This returns the big-win sprite array that pairs with the ImageBigWin image.
    /// </summary>
    public Sprite[] SpriteBigWin
    {
        get { return _spriteBigWin; }
    }

    /// <summary>
    /// This returns the _FontNum array exactly as assigned in the inspector.
    /// </summary>
    public Font[] FontNum
    {
        get { return _FontNum; }
    }

    /// <summary>
    /// This returns the _SlotAnim array of animator controllers as assigned. This class never picks
    /// an entry from it or applies one.
    /// </summary>
    public RuntimeAnimatorController[] SlotAnimController
    {
        get { return _SlotAnim; }
    }
}
