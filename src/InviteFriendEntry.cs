/*
 * One row in an infinite scroll of phone contacts, each row showing two contacts: row n shows
 * entries 2n and 2n+1 of the static Friendlist. Init stores the list, hides rows beyond the needed
 * count and wires both checkboxes; UpdateData fills names and ticks. Toggling a tick sets selected
 * on every contact with the same phone and reloads the scroll so other rows refresh. When either
 * tick in the row is off, InviteFriendUI is told to clear its select-all tick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InviteFriendEntry : MonoBehaviour, IInfiniteItem {
    public int itemIndex { get; set; }

    [Serializable]
    public class Friend {
        public GameObject frame;

        public Text name;

        public GameObject tick;

        public GameObject checkbox;
    }

    public Friend Friend1;
    public Friend Friend2;

    /// <summary>
    /// Static, so every row shares the list stored by the most recent Init call.
    /// </summary>
    public static List<FriendDirectory> Friendlist;
    /// <summary>
    /// Found three parents up from this row; checkbox clicks reload all rows through it.
    /// </summary>
    public static InfiniteScroll scroll;
    private void Start() {
        scroll = transform.parent.parent.parent.GetComponent<InfiniteScroll>();
    }

    private void Update() {

    }

    public void Init(List<FriendDirectory> list) {

        Friendlist = list;


        if(Friendlist == null)
        {

            Debuger.Log("No Data in friendlist!");
            return;
        }

        // Rows needed is the count halved, rounded up: 5 contacts give 5/2+1 = 3 rows, so a row
        // with itemIndex 3 is hidden.
        if(itemIndex >= Friendlist.Count/2+ (Friendlist.Count%2==0?0:1))
        {
            gameObject.SetActive(false);
        }

        Friend1.checkbox.GetComponent<Button>().onClick.RemoveAllListeners();
        Friend1.checkbox.GetComponent<Button>().onClick.AddListener(()=> { checkboxclick(Friend1.checkbox); });

        Friend2.checkbox.GetComponent<Button>().onClick.RemoveAllListeners();
        Friend2.checkbox.GetComponent<Button>().onClick.AddListener(() => { checkboxclick(Friend2.checkbox); });



    }

    public void CreateData(int index) {
        itemIndex = index;


    }

    public void UpdateData(int index) {

        itemIndex = index;


        SetFriendlist(index*2 );

    }

    private void SetFriendlist(int index)
    {
        Friend1.frame.SetActive(true);
        Friend2.frame.SetActive(true);

        // Past the end the whole row is hidden; with an odd count the last row hides only the
        // second frame, for example 5 contacts show index 4 alone in row 2.
        if(index>= Friendlist.Count)
        {
            gameObject.SetActive(false);
            return;
        }

        Friend1.name.text = Friendlist[index].Name;
        Friend1.tick.SetActive(Friendlist[index].selected);



        if(index + 1 >= Friendlist.Count)
        {
            Friend2.frame.SetActive(false);
            return;
        }

        Friend2.name.text = Friendlist[index+1].Name;
        Friend2.tick.SetActive(Friendlist[index + 1].selected);
    }

    private void checkboxclick(GameObject go)
    {
        // Which contact was clicked is decided by whether the checkbox's parent name contains "1".
        if(go.transform.parent.name.Contains("1"))
        {
            Friend1.tick.SetActive(!Friend1.tick.activeSelf);

            var list = GetSamePhoneIndex(itemIndex * 2);
            for (int i=0;i<list.Count;i++)
            {
                Friendlist[list[i]].selected = Friend1.tick.activeSelf;
            }

            scroll.ReloadAllItemData();
        }
        else
        {
            Friend2.tick.SetActive(!Friend2.tick.activeSelf);


            var list = GetSamePhoneIndex(itemIndex * 2 + 1);
            for (int i = 0; i < list.Count; i++)
            {
                Friendlist[list[i]].selected = Friend2.tick.activeSelf;
            }


            scroll.ReloadAllItemData();
        }

        if(!Friend1.tick.activeSelf|| !Friend2.tick.activeSelf)
            UIManager.instance.GetUI<InviteFriendUI>(true).Closeallselecttick();
    }


    /// <summary>
    /// 联系人有多个相同的手机号时，检索出相同手机号的联系人下标
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private List<int> GetSamePhoneIndex(int index)
    {
        // Returns the list index of every contact with the same Phone as the given one, itself
        // included; IndexOf gives the first position of each matching object.
        var list = new List<int>();

        var Phone = Friendlist[index].Phone;

      var SpecificPhoneFriendlist = Friendlist.FindAll(x => x.Phone == Phone);
        for (int i=0;i<SpecificPhoneFriendlist.Count;i++)
        {
            list.Add(Friendlist.IndexOf(SpecificPhoneFriendlist[i]));
        }

        return list;
    }
}


public class FriendDirectory
{
    public string Name;
    public string Phone;

    /// <summary>
    /// Every contact starts selected, both by this default and in the constructor.
    /// </summary>
    public bool selected = true;

    public FriendDirectory( string name,string phone)
    {
        Name = name;
        Phone = phone;
        selected = true;
    }
}
