/*
 * Drives the slot machine's on-screen presentation by writing integer parameters into a main
 * Animator, a light Animator and a background Animator, and by driving UI number displays, sound
 * effects and background music. A server result enters through ServerSetData or SetBonusData,
 * where GetAnimData picks a PachinSlotAnimBase subclass from the current scene, next scene and
 * show ID. ShowSpinAnim then copies that object's fields into the Animator, and ShowStopAnim sets
 * each stop parameter as a button is pressed. Each new Spine state raised through
 * GlobalManager.m_AddSpineState runs Spinechange, which decides when the round is over
 * (m_IsRoundEnd, read by CanSpinNext) and updates background, effects, audio and music. InitGame
 * restores the starting state for a scene before any of this.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using DG.Tweening;

/// <summary>
/// MonoBehaviour that turns server scene and show IDs into Animator parameters, then watches Spine
/// state changes to tell when a round has finished.
/// </summary>
public class PachinSlotAnimController : MonoBehaviour
{
    [SerializeField]
    private Animator m_Anim = null;
    [SerializeField]
    private Animator m_BGAnim = null;
    [SerializeField]
    private Animator m_LightAnim = null;
    [SerializeField]
    private Camera m_SpineCamera = null;
    [SerializeField]
    private RawImage m_RawImage = null;
    [SerializeField]
    private PachinSlotGameController m_Control = null;
    [SerializeField]
    private UIPachinSlot m_UI = null;


    private int m_ScaneID = 0;
    private bool m_IsThirdLoop = false;

    /// <summary>
    /// Written by SetLastAnimName when there is no animation data; nothing in this class reads it.
    /// </summary>
    private string m_LastAnimName = "";
    /// <summary>
    /// Number of stop presses that must have happened before Spinechange accepts a state as the end
    /// of the round: 3 for an ending or third stop state, 2 or 1 for the earlier stop states, 0
    /// when only auto states follow. Set by SetLastAnimName.
    /// </summary>
    private int m_LastAnimButton = 0;
    /// <summary>
    /// Stop presses seen this round, derived in ShowStopAnim as 4 - idx, so presses with idx 3, 2
    /// and 1 give 1, 2 and 3. Reset to 0 by SetLastAnimName.
    /// </summary>
    private int m_NowStopBtn = 0;

    /// <summary>
    /// Scene the reels are in now. GetAnimData may rewrite it, for example turning the bonus pick
    /// scene into the chosen bonus scene.
    /// </summary>
    private int m_NowScene = 0;
    private int m_NextScene = 0;
    /// <summary>
    /// Scene used for the previous GetAnimData choice, or a value set through SetLastScene. A
    /// crackdown round that follows another crackdown round carries its number forward instead of
    /// starting again from 99.
    /// </summary>
    private int m_LastScene = 0;
    private int m_CurrentShow = 0;
    /// <summary>
    /// Number shown on the crackdown counter when the reels spin. The value 99 is used when a
    /// crackdown sequence starts, and -1 makes ShowSpinNumber draw a random value below
    /// m_LastSpinNum.
    /// </summary>
    private int m_SpinNum = 0;
    private int m_LastSpinNum = 0;
    /// <summary>
    /// Number shown on the crackdown counter at the last stop. It comes from the animation data, or
    /// is drawn at random below m_SpinNum when that data gives -1.
    /// </summary>
    private int m_StopNum = 0;

    private PACHISLOTBonusData m_BonusData = null;
    /// <summary>
    /// Total gain shown on number slot 2 when a bonus reaches its result state in ShowSceneEffect.
    /// </summary>
    private int m_FinalGain = 0;

    /// <summary>
    /// Animation plan for the current round. A null value means the Animator gets 0 for every
    /// parameter and the round's end is taken to be state "1".
    /// </summary>
    private PachinSlotAnimBase m_AnimData = null;

    private Dictionary<int, bool> m_BeforeSpin = new Dictionary<int, bool>();
    private int[] m_BeforeSpinData = { 1, 402, 460, 101, 556, 602, 797, 950, 751 };

    /// <summary>
    /// One third of the 3.993-second loop used by GetPickBonusIdx and GetAnimNowState, since 1.331
    /// * 3 = 3.993, so the loop time splits into three equal slots.
    /// </summary>
    private const float m_BonusPickTime = 1.331f;

    /// <summary>
    /// True once the round's final animation state has been reached, which lets CanSpinNext allow
    /// the next spin. GetAnimData clears it for each new result, except for the cases where it sets
    /// it straight back to true.
    /// </summary>
    private bool m_IsRoundEnd = true;

    public GameObject m_BGAnimObj { get { return m_BGAnim.gameObject; } }

    /// <summary>
    /// Name of the Spine state expected to close the round. GetAnimData resets it to "1",
    /// SetLastAnimName picks it from the animation data, and Spinechange may raise it. Spinechange
    /// parses it as an integer, so it has to stay numeric.
    /// </summary>
    private string m_NextStateName = "1";
    /// <summary>
    /// Index of the random opening variant chosen in InitGame for the big seven or grandpa bonus,
    /// or -1 when there is none. GetAnimData turns it into m_RandomType, and the next stop press
    /// clears it, so it affects only the first round after a restore.
    /// </summary>
    private int m_InitRandom = -1;

    /// <summary>
    /// Text form of the Spin parameter set by ShowSpinAnim. While it is non-empty a spin transition
    /// is still armed, and Spinechange and SpineComplete do not end the round through their idle
    /// paths. ResetSpin empties it again.
    /// </summary>
    private string m_ThisSpinName = string.Empty;

    private int m_NowBGMID = 0;

    /// <summary>
    /// Seconds PlayAnimBGM waits before choosing music. Spinechange sets it to 2 for states "701",
    /// "801" and "901" and to 0 for all other states.
    /// </summary>
    private float m_DelayBGM = 0.0f;

    /// <summary>
    /// IDs of sound effects started by PlayAudioData, without duplicates, so that StopAllAudio can
    /// silence them.
    /// </summary>
    private List<int> m_NowPlayAudio = new List<int>();

    private int m_TestAnimIdx = 2201;

    private int m_NowChooseBonus = -1;

    /// <summary>
    /// Creates a 1024x1024 render texture with no depth buffer, has the Spine camera render into it
    /// and shows it through the RawImage. The handler is attached here to the static GlobalManager
    /// event.
    /// </summary>
    private void Start()
    {
        RenderTexture renderTexture = new RenderTexture(1024, 1024, 0);
        m_SpineCamera.targetTexture = renderTexture;
        m_RawImage.texture = renderTexture;
        m_RawImage.gameObject.SetActive(true);
        GlobalManager.m_AddSpineState += SetNewSpineState;
    }

    private void Update()
    {
    }

    /// <summary>
    /// Detaches the handler from the static event so it is not called after this component has been
    /// destroyed.
    /// </summary>
    private void OnDestroy()
    {
        GlobalManager.m_AddSpineState -= SetNewSpineState;
    }

    /// <summary>
    /// Writes a fixed set of Spin, Stop1 and Auto values straight into the Animator.
    /// TestClearSpinAnim below puts Spin back to 0.
    /// </summary>
    public void TestAnim()
    {
        m_Anim.SetInteger("Spin", 351);
        m_Anim.SetInteger("Stop1", 3601);
        m_Anim.SetInteger("Auto2", 35001);
        m_Anim.SetInteger("Auto3", 350001);
    }

    public void TestClearSpinAnim()
    {
        m_Anim.SetInteger("Spin", 0);
    }

    /// <summary>
    /// Puts the Animator, lights, numbers and music into the starting state for a restored scene.
    /// The bonus scenes read the round count from bd.getRounds(): a string containing "-" takes its
    /// own branch. Any other string is split on spaces and its second part is parsed as an integer,
    /// so it needs at least two parts and a numeric second part, or Convert and the index throw.
    /// For example, "x 3" gives 3 rounds, which is at or below 3.
    /// </summary>
    public void InitGame(int scene, int show, PACHISLOTBonusData bd)
    {
        m_NowScene = scene;
        if (scene == PACHISLOTDisplayData.SCENE_BONUS_LOCK)
        {
            m_Anim.SetInteger("Init", 998);
            m_LightAnim.SetInteger("State", 12);
            AudioManager.instance.BGM_Change(220044);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_BONUS_PICK)
        {
            m_Anim.SetInteger("Init", 797);
            m_LightAnim.SetInteger("State", 10);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_BIG_SEVEN)
        {
            if (bd.getRounds().Contains("-"))
            {
                m_Anim.SetInteger("Init", 73);
                if (bd.getisYiGLian())
                    Check1GLainEffect(true);
            }
            else
            {
                string[] tmpRounds = bd.getRounds().Split(' ');
                int rounds = Convert.ToInt32(tmpRounds[1]);
                if (rounds <= 3)
                {
                    m_Anim.SetInteger("Init", 72);
                    if (bd.getisYiGLian())
                        Check1GLainEffect(true);
                }
                else
                {
                    // Random.Range with int bounds excludes the upper bound, so m_InitRandom is 0
                    // or 1 and Init is 70 or 71. GetAnimData later turns it into m_RandomType 1 or
                    // 2.
                    m_InitRandom = UnityEngine.Random.Range(0, 2);
                    m_Anim.SetInteger("Init", (70 + m_InitRandom));
                }
            }
            InitBonusEffect(100, true, bd.getTotalGain(), 220007);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_BIG_GIRL)
        {
            if (bd.getRounds().Contains("-"))
            {
                m_Anim.SetInteger("Init", 80);
                // A placeholder plan marked as third loop, so the next GetAnimData can mark the
                // round as already ended. It is also handed to the PachinSlotAnimPrincessBonus
                // constructor.
                m_AnimData = new PachinSlotAnimBase();
                m_AnimData.m_IsThirdLoop = true;
            }
            else
            {
                string[] tmpRounds = bd.getRounds().Split(' ');
                int rounds = Convert.ToInt32(tmpRounds[1]);
                if (rounds <= 3)
                {
                    m_Anim.SetInteger("Init", 80);
                }
                else
                {
                    m_Anim.SetInteger("Init", 81);
                }
            }
            InitBonusEffect(2, true, bd.getTotalGain(), 220008);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_BIG_GRANDPA)
        {
            if (bd.getRounds().Contains("-"))
            {
                m_Anim.SetInteger("Init", 94);
            }
            else
            {
                string[] tmpRounds = bd.getRounds().Split(' ');
                int rounds = Convert.ToInt32(tmpRounds[1]);
                if (rounds <= 3)
                {
                    m_Anim.SetInteger("Init", 93);
                }
                else
                {
                    // Picks 0, 1 or 2. It is stored even when the yiGLian branch below uses Init
                    // 95, and GetAnimData turns it into m_RandomType -1, -2 or -3.
                    m_InitRandom = UnityEngine.Random.Range(0, 3);
                    if (bd.getisYiGLian())
                    {
                        m_Anim.SetInteger("Init", 95);
                    }
                    else
                    {
                        m_Anim.SetInteger("Init", (90 + m_InitRandom));
                    }
                }
            }
            InitBonusEffect(9, true, bd.getTotalGain(), 220009);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_BONUS_MAN)
        {
            // Same third-loop placeholder as the big girl branch. It is passed to the
            // PachinSlotAnimBonusEnding constructor in GetAnimData.
            m_AnimData = new PachinSlotAnimBase();
            m_AnimData.m_IsThirdLoop = true;
            m_Anim.SetInteger("Init", 750001);
            InitBonusEffect(1, false, bd.getTotalGain(), 220010);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_NORMAL)
        {
            // Normal scene: the show ID picks the starting Init state. Ranges are inclusive, so
            // for example show 2220 falls in 2217–2232 and gets Init 101. Any ID not listed gets
            // Init 1.
            if (show == 3010)
            {
                m_Anim.SetInteger("Init", 51);
            }
            else if (show == 3011)
            {
                m_Anim.SetInteger("Init", 55);
            }
            else if (show == 3012)
            {
                m_Anim.SetInteger("Init", 59);
            }
            else if (show == 1023 || show == 1029 || show == 1035 || show == 1041 || show == 1047)
            {
                m_Anim.SetInteger("Init", 53);
            }
            else if (show == 3009 || show == 1026 || show == 1032 || show == 1038 || show == 1044 || show == 1050 ||
                show == 2006 || show == 2011 || show == 2016 || show == 2021 || show == 2026 ||
                show == 2106 || show == 2111 || show == 2116 || show == 2121 || show == 2126 ||
                 (show >= 2217 && show <= 2232) || (show >= 2317 && show <= 2332))
            {
                m_Anim.SetInteger("Init", 101);
            }
            else if (show == 1022 || show == 1028 || show == 1034 || show == 1040 || show == 1046 ||
                show == 2008 || show == 2013 || show == 2018 || show == 2023 || show == 2028 ||
                show == 2108 || show == 2113 || show == 2118 || show == 2123 || show == 2128 ||
                (show >= 2249 && show <= 2264) || (show >= 2349 && show <= 2364))
            {
                m_Anim.SetInteger("Init", 60);
            }
            else if (show == 1024 || show == 1030 || show == 1036 || show == 1042 || show == 1048 ||
                show == 2009 || show == 2014 || show == 2019 || show == 2024 || show == 2029 ||
                show == 2109 || show == 2114 || show == 2119 || show == 2124 || show == 2129 ||
                (show >= 2265 && show <= 2280) || (show >= 2365 && show <= 2380))
            {
                m_Anim.SetInteger("Init", 56);
            }
            else if (show == 3013 || show == 1025 || show == 1031 || show == 1037 || show == 1043 || show == 1049 ||
                show == 2010 || show == 2015 || show == 2020 || show == 2025 || show == 2030 ||
                show == 2110 || show == 2115 || show == 2120 || show == 2125 || show == 2130 ||
                (show >= 2281 && show <= 2296) || (show >= 2381 && show <= 2396))
            {
                m_Anim.SetInteger("Init", 998);
            }
            else
            {
                m_Anim.SetInteger("Init", 1);
            }
        }
        else if (scene == PACHISLOTDisplayData.SCENE_HIGH_ACCURACY)
        {
            if (show == 4000)
            {
                m_Anim.SetInteger("Init", 50);
            }
            else if (show == 4001)
            {
                m_Anim.SetInteger("Init", 58);
            }
            else if (show == 4002)
            {
                m_Anim.SetInteger("Init", 52);
            }
            else if (show == 4003)
            {
                m_Anim.SetInteger("Init", 54);
            }
            else if (show == 5000)
            {
                m_Anim.SetInteger("Init", 998);
            }
            else
            {
                m_Anim.SetInteger("Init", 101);
            }
            m_LightAnim.SetInteger("State", 4);
            AudioManager.instance.BGM_Change(220011);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_BANANA)
        {
            m_Anim.SetInteger("Init", 61);
            m_LightAnim.SetInteger("State", 5);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_THIEF)
        {
            if (show == 1 || show == 4 || show == 7)
                m_Anim.SetInteger("Init", 66);
            else
                m_Anim.SetInteger("Init", 62);
            m_LightAnim.SetInteger("State", 3);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_THIEF_DOUBLE)
        {
            if (show == 1 || show == 4 || show == 7)
                m_Anim.SetInteger("Init", 67);
            else
                m_Anim.SetInteger("Init", 63);
            m_LightAnim.SetInteger("State", 3);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_CRACKDOWN)
        {
            // Crackdown shows below 2000 carry the counter in their last two digits. For example,
            // show 1012 displays 12 on slot 0 and stores 12 as m_AnimNum, which a following
            // crackdown round picks up as m_SpinNum.
            if (show < 2000)
            {
                m_Anim.SetInteger("Init", 65);
                m_UI.ShowNumber(show % 100, 0);
                m_AnimData = new PachinSlotAnimBase();
                m_AnimData.m_AnimNum = (show % 100);
            }
            else if (show == 2000)
            {
                m_Anim.SetInteger("Init", 68);
            }
            else
            {
                m_Anim.SetInteger("Init", 64);
            }
            m_LightAnim.SetInteger("State", 8);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_BADDIE_GRANDMA)
        {
            m_Anim.SetInteger("Init", 53);
            m_LightAnim.SetInteger("State", 7);
        }
        else if (scene == PACHISLOTDisplayData.SCENE_EAGLE_HUNTING)
        {
            if (show == 3000)
            {
                m_Anim.SetInteger("Init", 998);
            }
            else
            {
                m_Anim.SetInteger("Init", 650001);
            }
            m_LightAnim.SetInteger("State", 6);
            AudioManager.instance.BGM_Change(220039);
        }
        else
        {
            m_Anim.SetInteger("Init", 1);
            m_LightAnim.SetInteger("State", 0);
        }
        // Runs after every branch, including the fallback.
        m_UI.DiasbleInitBg();
    }

    /// <summary>
    /// Shared setup for the bonus scenes: light state, one of the two bonus point lights chosen by
    /// big, the gain on number slot 1, and the scene's music.
    /// </summary>
    void InitBonusEffect(int light, bool big, int gain, int bgm)
    {
        m_LightAnim.SetInteger("State", light);
        m_UI.ShowBonusPointLight(big, !big);
        m_UI.ShowNumber(gain, 1);
        AudioManager.instance.BGM_Change(bgm);
    }

    /// <summary>
    /// Takes a normal-play server result. Calls GetAnimData, passes the result on to the chosen
    /// animation data, then works out the expected final state and the crackdown stop number.
    /// </summary>
    public void ServerSetData(int currentShow, int nowScene, int nextScene)
    {
        // spec is 1 only on the first result that moves into eagle hunting. The check has to read
        // m_NowScene before the next line overwrites it. GetAnimData uses spec to set RandomType 1
        // on that opening round.
        int spec = 0;
        if (nowScene == PACHISLOTDisplayData.SCENE_EAGLE_HUNTING && m_NowScene != PACHISLOTDisplayData.SCENE_EAGLE_HUNTING)
            spec = 1;
        m_NowScene = nowScene;
        m_NextScene = nextScene;
        m_CurrentShow = currentShow;
        // betWay 2 is never 1, so the third-loop check in GetAnimData can end the round early for
        // this call.
        GetAnimData(currentShow, false, spec, 2);
        if (m_AnimData != null)
        {
            m_AnimData.ServerSetData(currentShow, m_NowScene, m_NextScene);
            SetLastAnimName();
            // Reads m_AnimData.m_AnimNum, so it runs after the result has been passed to the
            // animation data.
            SetStopNum();
        }
    }

    /// <summary>
    /// Takes a bonus-round result. bd must be non-null because its bet way is read at once.
    /// AnimRuleType runs before ServerSetData on the new animation data, and the expected final
    /// state is then taken from the result.
    /// </summary>
    public void SetBonusData(PACHISLOTBonusData bd, int scene, int nextScene, int show, bool first, bool final, bool yiGLian, int total)
    {
        m_NowScene = scene;
        m_NextScene = nextScene;
        m_CurrentShow = show;
        m_BonusData = bd;
        m_FinalGain = total;
        GetAnimData(show, final, 0, m_BonusData.getBetWay());
        m_AnimData.AnimRuleType(bd, first, final, yiGLian);
        m_AnimData.ServerSetData(show, m_NowScene, m_NextScene);
        SetLastAnimName();
    }

    /// <summary>
    /// Starts a spin by writing every Animator parameter from the current plan, or 0 for each when
    /// there is none. Stop parameters are filled here only for plans with m_DirectStop; otherwise
    /// they stay 0 until ShowStopAnim sets them one press at a time.
    /// </summary>
    public void ShowSpinAnim()
    {
        m_Anim.SetInteger("Spin", m_AnimData != null ? m_AnimData.m_AfterSpin : 0);
        m_ThisSpinName = m_AnimData != null ? m_AnimData.m_AfterSpin.ToString() : "0";
        m_Anim.SetInteger("Auto1", m_AnimData != null ? m_AnimData.m_Auto1 : 0);
        m_Anim.SetInteger("Auto2", m_AnimData != null ? m_AnimData.m_Auto2 : 0);
        m_Anim.SetInteger("Auto3", m_AnimData != null ? m_AnimData.m_Auto3 : 0);
        m_Anim.SetInteger("Relive", m_AnimData != null ? m_AnimData.m_Relive : 0);
        m_Anim.SetInteger("EndState", m_AnimData != null ? m_AnimData.m_Ending : 0);
        m_Anim.SetInteger("Bet", m_AnimData != null ? m_AnimData.m_Bet : 0);
        m_Anim.SetInteger("Stop1", m_AnimData != null && m_AnimData.m_DirectStop ? m_AnimData.m_AfterStop1 : 0);
        m_Anim.SetInteger("Stop2", m_AnimData != null && m_AnimData.m_DirectStop ? m_AnimData.m_AfterStop2 : 0);
        m_Anim.SetInteger("Stop3", m_AnimData != null && m_AnimData.m_DirectStop ? m_AnimData.m_AfterStop3 : 0);
        if (m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN)
        {
            ShowSpinNumber();
        }
        else
        {
            m_UI.CloseAllNumberObj();
        }
        // Clears the Spin parameter again once the Animator has left the idle state; see
        // ResetSpin.
        StartCoroutine(ResetSpin());
    }

    /// <summary>
    /// Waits until the Spine state shows that the spin transition has been taken, then sets Spin
    /// back to 0 and empties m_ThisSpinName. That marks the spin as consumed for Spinechange and
    /// SpineComplete.
    /// </summary>
    IEnumerator ResetSpin()
    {
        // WaitWhile keeps waiting while this returns true. It stops when a spin is pending and
        // there is no animation data, or the current Spine name matches Auto1, Auto2, AfterStop1,
        // AfterStop2 or AfterSpin. It also stops when the spin value was "1" and AfterStop3 is 101
        // or 751. While m_ThisSpinName is empty it keeps waiting.
        WaitWhile wait = new WaitWhile(() =>
        {
            if (m_ThisSpinName != string.Empty)
            {
                if (m_AnimData == null || m_AnimData.m_Auto1.ToString() == GlobalManager.m_NowSpineName ||
                m_AnimData.m_Auto2.ToString() == GlobalManager.m_NowSpineName ||
                m_AnimData.m_AfterStop1.ToString() == GlobalManager.m_NowSpineName ||
                m_AnimData.m_AfterStop2.ToString() == GlobalManager.m_NowSpineName ||
                m_AnimData.m_AfterSpin.ToString() == GlobalManager.m_NowSpineName ||
                (m_ThisSpinName == "1" && (m_AnimData.m_AfterStop3 == 101 || m_AnimData.m_AfterStop3 == 751)))
                    return false;
            }
            return true;
        });
        yield return wait;
        // Two end-of-frame waits give the Animator time to process the transition before Spin is
        // cleared.
        yield return Yielders.EndOfFrame;
        yield return Yielders.EndOfFrame;
        m_Anim.SetInteger("Spin", 0);
        m_ThisSpinName = string.Empty;
    }

    /// <summary>
    /// Handles one stop button. idx 3 sets Stop1, idx 2 sets Stop2 and idx 1 sets Stop3, each only
    /// when the plan has a positive value. Nothing happens without animation data.
    /// </summary>
    public void ShowStopAnim(int idx)
    {
        if (m_AnimData != null)
        {
            if (idx == 3 && m_AnimData.m_AfterStop1 > 0)
                m_Anim.SetInteger("Stop1", m_AnimData.m_AfterStop1);
            else if (idx == 2 && m_AnimData.m_AfterStop2 > 0)
                m_Anim.SetInteger("Stop2", m_AnimData.m_AfterStop2);
            else if (idx == 1 && m_AnimData.m_AfterStop3 > 0)
                m_Anim.SetInteger("Stop3", m_AnimData.m_AfterStop3);
            // The random opening variant from InitGame applies to one round only, so it is dropped
            // at the first stop.
            m_InitRandom = -1;
            m_NowStopBtn = 4 - idx;
            ShowStopNumber(idx);

            // On the last stop (idx 1) before the bonus pick, the light switches early to the
            // bonus pick state.
            if (idx == 1 && m_NextScene == PACHISLOTDisplayData.SCENE_BONUS_PICK)
            {
                m_LightAnim.SetInteger("State", 10);
            }
        }
    }

    /// <summary>
    /// Replaces m_AnimData with the subclass for the coming round and sets the light state, chosen
    /// first by next scene and then by current scene and show ID. It also resets m_NextStateName
    /// and m_IsRoundEnd, so callers must run SetLastAnimName afterwards to set the real expected
    /// end.
    /// </summary>
    void GetAnimData(int currentShow, bool isFinalBonus, int spec = 0, int betWay = 0)
    {
        m_NextStateName = "1";
        m_IsRoundEnd = false;
        // If the previous plan was marked third loop, the round counts as ended from the start,
        // unless this is the final bonus or bet way is 1.
        if (m_AnimData != null && m_AnimData.m_IsThirdLoop && !isFinalBonus && betWay != 1)
            m_IsRoundEnd = true;
        if (m_NextScene == PACHISLOTDisplayData.SCENE_BONUS_PICK)
        {
            m_AnimData = new PachinSlotAnimBonusPick();
            // BigWinType 2 gives RandomType 1 and BigWinType 3 gives RandomType 2. Any other value
            // leaves the default.
            if (m_Control.BigWinType() == 2)
                m_AnimData.m_RandomType = 1;
            else if (m_Control.BigWinType() == 3)
                m_AnimData.m_RandomType = 2;
            m_UI.ShowShine1GLain(false);
        }
        else if (currentShow == 0 && m_NowScene == PACHISLOTDisplayData.SCENE_NORMAL && m_NextScene == PACHISLOTDisplayData.SCENE_BONUS_MAN)
        {
            m_AnimData = new PachinSlotAnimBonusPick();
            m_AnimData.m_RandomType = 2;
        }
        else
        {
            // Once the bonus pick is over, the chosen bonus index 0, 1 or 2 turns the scene into
            // big seven, big girl or grandpa. This overwrites m_NowScene, and the branches below
            // then pick that bonus's plan.
            if (m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_PICK)
            {
                if (m_Control.m_NowBonusIdx == 0)
                    m_NowScene = PACHISLOTDisplayData.SCENE_BIG_SEVEN;
                else if (m_Control.m_NowBonusIdx == 1)
                    m_NowScene = PACHISLOTDisplayData.SCENE_BIG_GIRL;
                else if (m_Control.m_NowBonusIdx == 2)
                    m_NowScene = PACHISLOTDisplayData.SCENE_BIG_GRANDPA;
            }

            if (m_NowScene == PACHISLOTDisplayData.SCENE_NORMAL)
            {
                if (currentShow == 0 && m_NowScene == PACHISLOTDisplayData.SCENE_NORMAL &&
                    (m_NextScene == PACHISLOTDisplayData.SCENE_EAGLE_HUNTING || m_NextScene == PACHISLOTDisplayData.SCENE_ARCHERY
                    || m_NextScene == PACHISLOTDisplayData.SCENE_HIGH_ACCURACY))
                {
                    m_AnimData = new PachinSlotAnimCloseDoor();
                }
                else if (currentShow / 1000 == 1)
                {
                    if (currentShow >= 1011 && currentShow <= 1015)
                        m_AnimData = new PachinSlotAnimPrincessGirl();
                    else if (currentShow >= 1051 && currentShow <= 1055)
                        m_AnimData = new PachinSlotAnimPrincessObajan();
                    else
                        m_AnimData = new PachinSlotAnimPrincess();
                }
                else if (currentShow / 1000 == 2)
                {
                    // Hundreds digit within the 2000s: 2105 gives 1, so single Shinobi, and 2205
                    // gives 2, so double.
                    int idx = (currentShow % 1000) / 100;
                    if (idx <= 1)
                        m_AnimData = new PachinSlotAnimShinobi();
                    else
                        m_AnimData = new PachinSlotAnimDoubleShinobi();
                }
                else if (currentShow / 1000 == 3)
                {
                    m_AnimData = new PachinSlotAnimQuake();
                }
                else
                {
                    // A show with no matching family has nothing to wait for, so the round is
                    // already over.
                    m_AnimData = new PachinSlotAnimBase();
                    m_IsRoundEnd = true;
                }
                m_LightAnim.SetInteger("State", 0);
                m_UI.ShowShine1GLain(false);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_HIGH_ACCURACY)
            {
                m_AnimData = new PachinSlotAnimHighRate();
                m_LightAnim.SetInteger("State", 4);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_EAGLE_HUNTING)
            {
                m_AnimData = new PachinSlotAnimHunt();
                if (spec != 0)
                    m_AnimData.m_RandomType = 1;
                m_LightAnim.SetInteger("State", 6);
                // Outside the opening round, show 1000 in eagle hunting ends the round
                // immediately.
                if (currentShow == 1000 && spec == 0)
                    m_IsRoundEnd = true;
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_LOCK)
            {
                m_LightAnim.SetInteger("State", 12);
                m_UI.ShowShine1GLain(false);
                m_IsRoundEnd = true;
                m_AnimData = new PachinSlotAnimBonusLock();
                if (m_NextScene == PACHISLOTDisplayData.SCENE_BONUS_MAN)
                    m_AnimData.m_RandomType = 1;
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BANANA)
            {
                m_AnimData = new PachinSlotAnimBanana();
                m_LightAnim.SetInteger("State", 5);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_THIEF)
            {
                m_AnimData = new PachinSlotAnimThief();
                m_LightAnim.SetInteger("State", 3);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_THIEF_DOUBLE)
            {
                m_AnimData = new PachinSlotAnimThiefPlus();
                m_LightAnim.SetInteger("State", 3);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_ARCHERY)
            {
                m_AnimData = new PachinSlotAnimArchery();
                m_LightAnim.SetInteger("State", 0);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BADDIE_WHITE ||
                m_NowScene == PACHISLOTDisplayData.SCENE_BADDIE_YELLOW ||
                m_NowScene == PACHISLOTDisplayData.SCENE_BADDIE_BLUE ||
                m_NowScene == PACHISLOTDisplayData.SCENE_BADDIE_RED ||
                m_NowScene == PACHISLOTDisplayData.SCENE_BADDIE_GREEN)
            {
                m_AnimData = new PachinSlotAnimBaddie();
                m_LightAnim.SetInteger("State", 7);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BADDIE_GRANDMA)
            {
                m_AnimData = new PachinSlotAnimBaddieOBaaJan();
                m_LightAnim.SetInteger("State", 7);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN)
            {
                // The previous plan's m_AnimNum has to be read before the plan is replaced two
                // lines below. It carries the counter over between consecutive crackdown rounds,
                // with 99 used when there is no previous plan.
                if (m_LastScene == m_NowScene)
                {
                    if (m_AnimData != null)
                        m_SpinNum = m_AnimData.m_AnimNum;
                    else
                        m_SpinNum = 99;
                }
                m_AnimData = new PachinSlotAnimCrackdown();
                // Entering crackdown from another scene starts the counter at 99 with RandomType
                // 1.
                if (m_LastScene != m_NowScene)
                {
                    m_AnimData.m_RandomType = 1;
                    m_SpinNum = 99;
                }
                m_LightAnim.SetInteger("State", 8);

            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BIG_SEVEN)
            {
                m_AnimData = new PachinSlotAnimODaBonus();
                // Restored random variant 0 or 1 becomes RandomType 1 or 2.
                if (m_InitRandom != -1)
                    m_AnimData.m_RandomType = (m_InitRandom + 1);
                m_LightAnim.SetInteger("State", 10);
                Check1GLainEffect(false, betWay);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BIG_GIRL)
            {
                // The previous plan is passed in before it is overwritten, so the bonus class can
                // see the restored third-loop placeholder.
                m_AnimData = new PachinSlotAnimPrincessBonus(m_AnimData);
                m_LightAnim.SetInteger("State", 2);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BIG_GRANDPA)
            {
                m_AnimData = new PachinSlotAnimToyotomiBonus(m_AnimData);
                if (m_InitRandom != -1)
                    m_AnimData.m_RandomType = ((m_InitRandom + 1) * -1);
                m_LightAnim.SetInteger("State", 9);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_MAN)
            {
                m_AnimData = new PachinSlotAnimBonusEnding(m_AnimData);
                m_LightAnim.SetInteger("State", 1);
                // Outside the final bonus, the bonus ending round counts as ended from the start.
                if (!isFinalBonus)
                    m_IsRoundEnd = true;
            }
            else
            {
                // An unhandled scene leaves no plan. ShowSpinAnim then writes zeros, and
                // SetBonusData would dereference this null.
                m_AnimData = null;
            }
            // Set only in this branch, so the two bonus-pick branches above leave m_LastScene
            // unchanged.
            m_LastScene = m_NowScene;
        }
    }

    /// <summary>
    /// Chooses the state the round is expected to end on and how many stop presses must come first.
    /// The priority is Ending, AfterStop3, AfterStop2, AfterStop1, Auto3, Auto2, Auto1, and the
    /// first positive value wins. For example, Ending 0, AfterStop3 0 and AfterStop2 1234 give
    /// "1234" with 2 presses. If all are 0, the "1" set by GetAnimData stays.
    /// </summary>
    void SetLastAnimName()
    {
        m_LastAnimButton = 0;
        m_NowStopBtn = 0;
        if (m_AnimData == null)
        {
            m_LastAnimName = "1";
        }
        else if (m_AnimData.m_Ending > 0)
        {
            m_NextStateName = m_AnimData.m_Ending.ToString();
            m_LastAnimButton = 3;
        }
        else if (m_AnimData.m_AfterStop3 > 0)
        {
            m_NextStateName = m_AnimData.m_AfterStop3.ToString();
            m_LastAnimButton = 3;
        }
        else if (m_AnimData.m_AfterStop2 > 0)
        {
            m_NextStateName = m_AnimData.m_AfterStop2.ToString();
            m_LastAnimButton = 2;
        }
        else if (m_AnimData.m_AfterStop1 > 0)
        {
            m_NextStateName = m_AnimData.m_AfterStop1.ToString();
            m_LastAnimButton = 1;
        }
        else if (m_AnimData.m_Auto3 > 0)
            m_NextStateName = m_AnimData.m_Auto3.ToString();
        else if (m_AnimData.m_Auto2 > 0)
            m_NextStateName = m_AnimData.m_Auto2.ToString();
        else if (m_AnimData.m_Auto1 > 0)
            m_NextStateName = m_AnimData.m_Auto1.ToString();
    }

    /// <summary>
    /// True once the current round's expected final state has been reached, or when the round was
    /// marked ended when its plan was chosen.
    /// </summary>
    public bool CanSpinNext()
    {
        return m_IsRoundEnd;
    }

    /// <summary>
    /// Works out which of the three bonus slots the looping track is in, the same way as
    /// GetPickBonusIdx, and stores it in m_NowChooseBonus only when it changes.
    /// </summary>
    public void GetAnimNowState()
    {
        if (GlobalManager.m_TrackEntry != null)
        {
            float trackTime = GlobalManager.m_TrackEntry.TrackTime;
            float nowTime = trackTime % 3.993f;
            int bonusStateIdx = (int)(nowTime / m_BonusPickTime);
            if (m_NowChooseBonus != bonusStateIdx)
            {
                string[] bonusName = { "吉宗", "姬", "爺" };
                m_NowChooseBonus = bonusStateIdx;
            }
        }
    }

    /// <summary>
    /// Called through GlobalManager.m_AddSpineState for each new Spine state. Removing each handler
    /// before adding it keeps it attached only once to the current AnimationState, even when the
    /// same state object is raised again.
    /// </summary>
    void SetNewSpineState()
    {
        GlobalManager.m_SpineState.End -= SpineEnd;
        GlobalManager.m_SpineState.End += SpineEnd;
        GlobalManager.m_SpineState.Complete -= SpineComplete;
        GlobalManager.m_SpineState.Complete += SpineComplete;
        Spinechange();
    }

    /// <summary>
    /// Reacts to the new Spine state in GlobalManager.m_NowSpineName. It first decides whether the
    /// round has ended, then sets the music delay and updates background, scene effects, sound and
    /// music in that order.
    /// </summary>
    void Spinechange()
    {
        // In bonus scenes, which this comparison takes to be IDs at or above big seven, a
        // direct-stop plan ends as soon as its expected state starts.
        if (m_Control.m_NowScene >= PACHISLOTDisplayData.SCENE_BIG_SEVEN &&
            m_AnimData != null && m_AnimData.m_DirectStop &&
            m_NextStateName == GlobalManager.m_NowSpineName)
        {
            m_IsRoundEnd = true;
        }
        else if (m_NowStopBtn >= m_LastAnimButton)
        {
            int nowState = Convert.ToInt32(GlobalManager.m_NowSpineName);
            // Names up to 999 always pass. Higher names pass only if they are above the expected
            // one, so the expected end can move later but not earlier. With an expected "1234",
            // state "1300" becomes the new expected state and "1200" is ignored.
            if (nowState <= 999 || nowState > Convert.ToInt32(m_NextStateName))
            {
                // Only after ResetSpin has consumed the spin, so the idle state shown just before
                // a spin cannot end the new round.
                if (m_ThisSpinName == string.Empty)
                {
                    m_NextStateName = GlobalManager.m_NowSpineName;
                    // These four states end the round as soon as they start. State "1" also turns
                    // the lights back to the base look.
                    if (m_NextStateName == "1" || m_NextStateName == "101" || m_NextStateName == "998" || m_NextStateName == "654")
                    {
                        if (m_NextStateName == "1")
                        {
                            m_LightAnim.SetInteger("State", 0);
                            m_UI.ShowBonusPointLight(false, false);
                        }
                        m_IsRoundEnd = true;
                    }
                }
            }
        }
        // Must be set before PlayBGM, whose coroutine reads the delay when it starts.
        if (GlobalManager.m_NowSpineName == "701" ||
            GlobalManager.m_NowSpineName == "801" ||
            GlobalManager.m_NowSpineName == "901")
        {
            m_DelayBGM = 2.0f;
        }
        else
        {
            m_DelayBGM = 0.0f;
        }
        ShowBGAnim();
        ShowSceneEffect(GlobalManager.m_NowSpineName);
        PlayAudioData();
        PlayBGM(GlobalManager.m_NowSpineName);
    }

    /// <summary>
    /// When a Spine track ends, only the crackdown effects are cleared.
    /// </summary>
    void SpineEnd(TrackEntry entry)
    {
        CloseSceneEffect(entry);
    }

    /// <summary>
    /// The round also ends when the expected animation completes, if the spin has been consumed or
    /// the plan stops directly. The crackdown effects are cleared in every case.
    /// </summary>
    void SpineComplete(TrackEntry entry)
    {
        if (m_NextStateName == entry.animation.name && !m_IsRoundEnd)
        {
            if (m_ThisSpinName == string.Empty)
            {
                m_IsRoundEnd = true;
            }
            else if (m_AnimData != null && m_AnimData.m_DirectStop)
            {
                m_IsRoundEnd = true;
            }
        }
        CloseSceneEffect(entry);
    }

    /// <summary>
    /// Updates the number displays for the new state. In crackdown, "554" clears them. In each
    /// bonus, one result state moves the total gain from slot 1 to slot 2, using the timing
    /// arguments each case passes.
    /// </summary>
    void ShowSceneEffect(string name)
    {
        if (m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN)
        {
            if (name == "554")
                m_UI.CloseAllNumberObj();
        }
        else if (m_NowScene >= PACHISLOTDisplayData.SCENE_BIG_SEVEN)
        {
            if (m_NowScene == PACHISLOTDisplayData.SCENE_BIG_SEVEN && name == "701005")
            {
                m_UI.CloseNumberObj(1);
                m_UI.ShowNumber(m_FinalGain, 2, 1.0f, 0.0f);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BIG_GIRL && (name == "801002" || name == "801003" || name == "801004" || name == "801005" || name == "801006"))
            {
                m_UI.CloseNumberObj(1);
                m_UI.ShowNumber(m_FinalGain, 2, 0.0f, 8.0f);
            }
            else if (m_NowScene == PACHISLOTDisplayData.SCENE_BIG_GRANDPA && name == "901004")
            {
                m_UI.CloseNumberObj(1);
                m_UI.ShowNumber(m_FinalGain, 2, 3.0f, 0.0f);
            }
        }
        // Returning to "1", "999" or "998" clears all numbers and the shine effect whenever either
        // the current or the previous scene is crackdown or a bonus.
        if (m_LastScene == PACHISLOTDisplayData.SCENE_CRACKDOWN || m_LastScene >= PACHISLOTDisplayData.SCENE_BIG_SEVEN ||
            m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN || m_NowScene >= PACHISLOTDisplayData.SCENE_BIG_SEVEN)
        {
            if (name == "1" || name == "999" || name == "998")
            {
                m_UI.CloseAllNumberObj();
                m_UI.ShowShine1GLain(false);
            }
        }
    }

    /// <summary>
    /// Runs the sound effect attached to the new Spine state through GlobalManager.m_AudioData.
    /// States "1" and "999" first silence every tracked effect. An AudioID of 0 means nothing to
    /// do. A non-zero StopID is stopped first, and AudioType 3 stops AudioID instead of playing it.
    /// </summary>
    void PlayAudioData()
    {
        if (GlobalManager.m_NowSpineName == "1" || GlobalManager.m_NowSpineName == "999")
            StopAllAudio();
        PachinSlotAudioData audioData = GlobalManager.m_AudioData;
        if (audioData.AudioID != 0)
        {
            if (audioData.StopID != 0)
            {
                AudioManager.instance.EffectSound_Stop(audioData.StopID);
                m_NowPlayAudio.Remove(audioData.StopID);
            }
            if (audioData.AudioType == 3)
            {
                AudioManager.instance.EffectSound_Stop(audioData.AudioID);
                m_NowPlayAudio.Remove(audioData.AudioID);
            }
            else
            {
                AudioManager.instance.EffectSound_Play(audioData.AudioID, 0.8f, false, 0f);
                AddAudioToList(audioData.AudioID);
            }
        }
    }

    /// <summary>
    /// Adds an ID only once, so the single Remove calls in PlayAudioData take it out fully.
    /// </summary>
    void AddAudioToList(int id)
    {
        for (int i = 0; i < m_NowPlayAudio.Count; i++)
        {
            if (m_NowPlayAudio[i] == id)
                return;
        }
        m_NowPlayAudio.Add(id);
    }

    /// <summary>
    /// Stops only the tracked effects that are still playing, then forgets all of them.
    /// </summary>
    public void StopAllAudio()
    {
        for (int i = 0; i < m_NowPlayAudio.Count; i++)
        {
            if (AudioManager.instance.IsPlaying(m_NowPlayAudio[i]))
                AudioManager.instance.EffectSound_Stop(m_NowPlayAudio[i]);
        }
        m_NowPlayAudio.Clear();
    }

    public void StopAllBGM()
    {
        // The null check lets this run when the audio manager is already gone.
        if (AudioManager.instance != null)
        {
            AudioManager.instance.BGM_Change(BGM.event_empty);
        }
    }

    public void PlayBGM(string name)
    {
        StartCoroutine(PlayAnimBGM(name));
    }

    /// <summary>
    /// Picks the background music for a Spine state after m_DelayBGM seconds, and reads m_NowScene
    /// only once the wait is over. The first matching branch wins, and tracks already playing are
    /// not restarted.
    /// </summary>
    IEnumerator PlayAnimBGM(string name)
    {
        yield return Yielders.GetWaitForSeconds(m_DelayBGM);
        m_DelayBGM = 0.0f;
        if (name == "1" || name == "999")
            AudioManager.instance.BGM_Change(BGM.event_empty);
        else if (name == "701" || m_NowScene == PACHISLOTDisplayData.SCENE_BIG_SEVEN)
        {
            if (!AudioManager.instance.IsPlaying(220007))
                AudioManager.instance.BGM_Change(220007);
            m_NowBGMID = 220007;
        }
        else if (name == "801" || m_NowScene == PACHISLOTDisplayData.SCENE_BIG_GIRL)
        {
            if (!AudioManager.instance.IsPlaying(220008))
                AudioManager.instance.BGM_Change(220008);
            m_NowBGMID = 220008;
        }
        else if (name == "901" || m_NowScene == PACHISLOTDisplayData.SCENE_BIG_GRANDPA)
        {
            if (!AudioManager.instance.IsPlaying(220009))
                AudioManager.instance.BGM_Change(220009);
            m_NowBGMID = 220009;
        }
        else if (name == "751" || name == "752" || m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_MAN)
        {
            if (!AudioManager.instance.IsPlaying(220010))
                AudioManager.instance.BGM_Change(220010);
            m_NowBGMID = 220010;
        }
        else if (m_NowScene == PACHISLOTDisplayData.SCENE_EAGLE_HUNTING)
        {
            if (!AudioManager.instance.IsPlaying(220039))
                AudioManager.instance.BGM_Change(220039);
            m_NowBGMID = 220039;
        }
        else if (m_NowScene == PACHISLOTDisplayData.SCENE_HIGH_ACCURACY)
        {
            if (!AudioManager.instance.IsPlaying(220011))
                AudioManager.instance.BGM_Change(220011);
            m_NowBGMID = 220011;
        }
        else if (m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_LOCK &&
            name != "797" && name != "752" && name != "701" && name != "801" && name != "901")
        {
            if (!AudioManager.instance.IsPlaying(220044))
                AudioManager.instance.BGM_Change(220044);
            m_NowBGMID = 220044;
        }else if (m_NextScene == PACHISLOTDisplayData.SCENE_BONUS_LOCK && (name == "998" || name == "999"))
        {
            if (!AudioManager.instance.IsPlaying(220044))
                AudioManager.instance.BGM_Change(220044);
            m_NowBGMID = 220044;
        }
        else
        {
            AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, false);
            m_NowBGMID = 0;
        }
    }

    /// <summary>
    /// Shared by SpineEnd and SpineComplete. In crackdown, finishing "551002" clears the numbers
    /// and finishing "551001" resets the light.
    /// </summary>
    void CloseSceneEffect(TrackEntry entry)
    {
        if (m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN)
        {
            if (entry.animation.name == "551002")
                m_UI.CloseAllNumberObj();
            else if (entry.animation.name == "551001")
                m_LightAnim.SetInteger("State", 0);
        }
    }

    /// <summary>
    /// Sets the crackdown stop number from the plan. A value of -1 draws a random number from 1 up
    /// to m_SpinNum - 1, because the int Range excludes the upper bound: with m_SpinNum 99 it is 1
    /// to 98.
    /// </summary>
    void SetStopNum()
    {
        if (m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN)
        {
            m_StopNum = m_AnimData.m_AnimNum;
            if (m_StopNum == -1)
                m_StopNum = UnityEngine.Random.Range(1, m_SpinNum);
        }
    }

    /// <summary>
    /// Plays the fixed opening spin for bonus 0, 1 or 2. Any other idx does nothing.
    /// </summary>
    public void BonusFirstSpin(int idx)
    {
        if (idx == 0)
        {
            ODaBonusFirstSpin();
        }
        else if (idx == 1)
        {
            PrincessBonusFristSpin();
        }
        else if (idx == 2)
        {
            ToyotomiBonusFirstSpin();
        }
    }

    /// <summary>
    /// Sets the fixed Stop3 value for the chosen bonus, then clears the restored random variant as
    /// a normal stop would.
    /// </summary>
    public void BonusFirstStop(int idx)
    {
        if (idx == 0)
        {
            ODaBonusFirstStop();
        }
        else if (idx == 1)
        {
            PrincessBonusFristStop();
        }
        else if (idx == 2)
        {
            ToyotomiBonusFirstStop();
        }
        m_InitRandom = -1;
    }

    /// <summary>
    /// Spin, Auto1 and Auto2 get fixed values, and every other parameter is cleared so values left
    /// from the previous round cannot trigger a transition.
    /// </summary>
    void ODaBonusFirstSpin()
    {
        m_Anim.SetInteger("Spin", 701);
        m_Anim.SetInteger("Auto1", 7001);
        m_Anim.SetInteger("Auto2", 70001);
        m_Anim.SetInteger("Auto3", 0);
        m_Anim.SetInteger("Relive", 0);
        m_Anim.SetInteger("EndState", 0);
        m_Anim.SetInteger("Bet", 0);
        m_Anim.SetInteger("Stop1", 0);
        m_Anim.SetInteger("Stop2", 0);
        m_Anim.SetInteger("Stop3", 0);
    }

    void ODaBonusFirstStop()
    {
        m_Anim.SetInteger("Stop3", 701001);
    }

    void PrincessBonusFristSpin()
    {
        m_Anim.SetInteger("Spin", 801);
        m_Anim.SetInteger("Auto1", 8001);
        m_Anim.SetInteger("Auto2", 80001);
        m_Anim.SetInteger("Auto3", 0);
        m_Anim.SetInteger("Relive", 0);
        m_Anim.SetInteger("EndState", 0);
        m_Anim.SetInteger("Bet", 0);
        m_Anim.SetInteger("Stop1", 0);
        m_Anim.SetInteger("Stop2", 0);
        m_Anim.SetInteger("Stop3", 0);
    }

    void PrincessBonusFristStop()
    {
        m_Anim.SetInteger("Stop3", 801007);
    }

    void ToyotomiBonusFirstSpin()
    {
        m_Anim.SetInteger("Spin", 901);
        m_Anim.SetInteger("Auto1", 9001);
        m_Anim.SetInteger("Auto2", 90001);
        m_Anim.SetInteger("Auto3", 0);
        m_Anim.SetInteger("Relive", 0);
        m_Anim.SetInteger("EndState", 0);
        m_Anim.SetInteger("Bet", 0);
        m_Anim.SetInteger("Stop1", 0);
        m_Anim.SetInteger("Stop2", 0);
        m_Anim.SetInteger("Stop3", 0);
    }

    void ToyotomiBonusFirstStop()
    {
        m_Anim.SetInteger("Stop3", 901001);
    }

    /// <summary>
    /// Returns -1 unless state "797" is showing. Otherwise the track time modulo 3.993 is divided
    /// by 1.331 and truncated to a slot index. For example, a track time of 7.0 gives 3.007, then
    /// 2.26, then slot 2. m_TrackEntry must be set while "797" is showing.
    /// </summary>
    public int GetPickBonusIdx()
    {
        if (GlobalManager.m_NowSpineName != "797")
            return -1;
        float trackTime = GlobalManager.m_TrackEntry.TrackTime;
        float nowTime = trackTime % 3.993f;
        int bonusStateIdx = (int)(nowTime / m_BonusPickTime);
        return bonusStateIdx;
    }

    /// <summary>
    /// Only crackdown shows below 4000 use the counter. A spin number of -1 draws a value below the
    /// last one shown, and the value shown is remembered for the next draw.
    /// </summary>
    void ShowSpinNumber()
    {
        if (m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN &&
            m_CurrentShow < 4000)
        {
            if (m_SpinNum == -1)
                m_SpinNum = UnityEngine.Random.Range(1, m_LastSpinNum);
            m_UI.ShowNumber(m_SpinNum, 0);
            m_LastSpinNum = m_SpinNum;
        }
    }

    /// <summary>
    /// The crackdown stop number appears only on the last stop (idx 1), passing 1.8 as the third
    /// argument.
    /// </summary>
    void ShowStopNumber(int idx)
    {
        if (idx == 1 && m_NowScene == PACHISLOTDisplayData.SCENE_CRACKDOWN &&
            m_CurrentShow < 4000)
            m_UI.ShowNumber(m_StopNum, 0, 1.8f);
    }

    /// <summary>
    /// Lets the caller set the previous scene, which decides whether a crackdown round continues
    /// the earlier counter.
    /// </summary>
    public void SetLastScene(int scene)
    {
        m_LastScene = scene;
    }

    /// <summary>
    /// On restore the shine is shown at once. Otherwise it is shown only when it is not already
    /// showing and the stored bonus data says yiGLian.
    /// </summary>
    void Check1GLainEffect(bool isInit, int betWay = 0)
    {
        if (isInit)
        {
            m_UI.ShowShine1GLain(true);
        }
        else
        {
            if (!m_UI.m_Is1GLain && m_BonusData != null && m_BonusData.getisYiGLian())
                m_UI.ShowShine1GLain(true);
        }
    }

    /// <summary>
    /// Shows the background animator and picks its state from the Spine state name or the scene.
    /// The first matching branch wins, so the archery scene always gets state 1. When no branch
    /// matches, the object is hidden and its state set to 0.
    /// </summary>
    void ShowBGAnim()
    {
        bool isShow = false;
        int state = 0;
        if (GlobalManager.m_NowSpineName == "504" || GlobalManager.m_NowSpineName == "501" ||
            GlobalManager.m_NowSpineName == "501001" || GlobalManager.m_NowSpineName == "501002" ||
            m_NowScene == PACHISLOTDisplayData.SCENE_ARCHERY)
        {
            state = 1;
            isShow = true;
        }
        else if (GlobalManager.m_NowSpineName == "505" || GlobalManager.m_NowSpineName == "502" ||
                GlobalManager.m_NowSpineName == "501003" || GlobalManager.m_NowSpineName == "501004" ||
            m_NowScene == PACHISLOTDisplayData.SCENE_ARCHERY)
        {
            state = 2;
            isShow = true;
        }
        else if (GlobalManager.m_NowSpineName == "506" || GlobalManager.m_NowSpineName == "503" ||
                GlobalManager.m_NowSpineName == "501005" || GlobalManager.m_NowSpineName == "501006" ||
            m_NowScene == PACHISLOTDisplayData.SCENE_ARCHERY)
        {
            state = 3;
            isShow = true;
        }
        else if (GlobalManager.m_NowSpineName == "454" || GlobalManager.m_NowSpineName == "455" ||
                GlobalManager.m_NowSpineName == "456" || GlobalManager.m_NowSpineName == "457" ||
                GlobalManager.m_NowSpineName == "458" || GlobalManager.m_NowSpineName == "459" ||
            m_NowScene == PACHISLOTDisplayData.SCENE_THIEF || m_NowScene == PACHISLOTDisplayData.SCENE_THIEF_DOUBLE)
        {
            state = 0;
            isShow = true;
        }
        else if (GlobalManager.m_NowSpineName == "651" || GlobalManager.m_NowSpineName == "652" ||
                GlobalManager.m_NowSpineName == "653" || GlobalManager.m_NowSpineName == "650001" ||
                GlobalManager.m_NowSpineName == "654" || GlobalManager.m_NowSpineName == "655" || GlobalManager.m_NowSpineName == "656" ||
            m_NowScene == PACHISLOTDisplayData.SCENE_EAGLE_HUNTING)
        {
            state = 4;
            isShow = true;
        }
        m_BGAnim.gameObject.SetActive(isShow);
        m_BGAnim.SetInteger("State", state);
    }

    public void SetNowScene(int scene)
    {
        m_NowScene = scene;
    }

    void ErrorCheck()
    {
        if (GlobalManager.m_NowSpineName == "1130" || GlobalManager.m_NowSpineName == "10003")
        {
            Time.timeScale = 0;
            return;
        }
        if (m_NowScene == 0)
        {
            if ((m_CurrentShow == 3001 && GlobalManager.m_NowSpineName == "151" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 3002 && GlobalManager.m_NowSpineName == "151" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 3003 && GlobalManager.m_NowSpineName == "151" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 3004 && GlobalManager.m_NowSpineName == "151" && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 1002 && GlobalManager.m_NowSpineName == "251" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 1003 && GlobalManager.m_NowSpineName == "251" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 1004 && GlobalManager.m_NowSpineName == "251" && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 1005 && GlobalManager.m_NowSpineName == "251" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2001 && GlobalManager.m_NowSpineName == "203" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2002 && GlobalManager.m_NowSpineName == "202" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2003 && GlobalManager.m_NowSpineName == "204" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2004 && GlobalManager.m_NowSpineName == "205" && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2101 && GlobalManager.m_NowSpineName == "208" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2102 && GlobalManager.m_NowSpineName == "207" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2103 && GlobalManager.m_NowSpineName == "209" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2104 && GlobalManager.m_NowSpineName == "210" && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2201 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2202 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2203 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2204 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2205 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2206 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2207 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2208 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2209 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2210 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2211 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2212 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2213 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2214 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2215 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2216 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2301 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2302 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2303 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2304 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2305 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2306 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2307 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2308 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2309 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2310 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2311 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2312 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2313 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2314 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2315 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2316 && GlobalManager.m_NowSpineName == "301" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 5))
            {
                Time.timeScale = 0;
            }
        }
        else if (m_NowScene == 1)
        {
            if ((m_CurrentShow == 12001 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 12002 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 12003 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 12004 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 12101 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 12102 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 12103 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 12104 && GlobalManager.m_NowSpineName == "106" && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2213 && GlobalManager.m_NowSpineName == "1112" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2204 && GlobalManager.m_NowSpineName == "1113" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2205 && GlobalManager.m_NowSpineName == "1114" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2206 && GlobalManager.m_NowSpineName == "1115" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2201 && GlobalManager.m_NowSpineName == "1116" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2214 && GlobalManager.m_NowSpineName == "1117" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2202 && GlobalManager.m_NowSpineName == "1118" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2203 && GlobalManager.m_NowSpineName == "1119" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2208 && GlobalManager.m_NowSpineName == "1120" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2207 && GlobalManager.m_NowSpineName == "1121" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2215 && GlobalManager.m_NowSpineName == "1122" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2209 && GlobalManager.m_NowSpineName == "1123" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2211 && GlobalManager.m_NowSpineName == "1124" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2210 && GlobalManager.m_NowSpineName == "1125" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2212 && GlobalManager.m_NowSpineName == "1126" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2216 && GlobalManager.m_NowSpineName == "1127" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2313 && GlobalManager.m_NowSpineName == "1135" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2304 && GlobalManager.m_NowSpineName == "1136" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2305 && GlobalManager.m_NowSpineName == "1137" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2306 && GlobalManager.m_NowSpineName == "1138" && m_Control.BigWinType() != 6 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2301 && GlobalManager.m_NowSpineName == "1139" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2314 && GlobalManager.m_NowSpineName == "1140" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2302 && GlobalManager.m_NowSpineName == "1141" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2303 && GlobalManager.m_NowSpineName == "1142" && m_Control.BigWinType() != 7 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2308 && GlobalManager.m_NowSpineName == "1143" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2307 && GlobalManager.m_NowSpineName == "1144" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2315 && GlobalManager.m_NowSpineName == "1145" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2309 && GlobalManager.m_NowSpineName == "1146" && m_Control.BigWinType() != 4 && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2311 && GlobalManager.m_NowSpineName == "1147" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2310 && GlobalManager.m_NowSpineName == "1148" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2312 && GlobalManager.m_NowSpineName == "1149" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2316 && GlobalManager.m_NowSpineName == "1150" && m_Control.BigWinType() != 5 && m_Control.BigWinType() != 5))
            {
                Time.timeScale = 0;
            }
        }
        else if (m_NowScene == 2)
        {
            if ((m_CurrentShow == 2002 && GlobalManager.m_NowSpineName == "652" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2003 && GlobalManager.m_NowSpineName == "652" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2004 && GlobalManager.m_NowSpineName == "652" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2006 && GlobalManager.m_NowSpineName == "652" && m_Control.BigWinType() != 5) ||
            (m_CurrentShow == 2002 && GlobalManager.m_NowSpineName == "653" && m_Control.BigWinType() != 7) ||
            (m_CurrentShow == 2003 && GlobalManager.m_NowSpineName == "653" && m_Control.BigWinType() != 6) ||
            (m_CurrentShow == 2004 && GlobalManager.m_NowSpineName == "653" && m_Control.BigWinType() != 4) ||
            (m_CurrentShow == 2006 && GlobalManager.m_NowSpineName == "653" && m_Control.BigWinType() != 5))
            {
                Time.timeScale = 0;
            }
        }
    }

    /// <summary>
    /// Because of the Conditional attribute, calls to this method are compiled only when
    /// PACHINSLOT_LOG is defined. The color tag tints the message in the Unity console.
    /// </summary>
    [System.Diagnostics.Conditional("PACHINSLOT_LOG")]
    protected void ShowLog(string s)
    {
        Debug.Log("<color=#13cdffff>" + s + "</color>");
    }
}
