/*
 * Moves the userMoney transform under the normal-game or free-game panel and sets its local
 * position and scale for that panel.
 */
using UnityEngine;

public class XmasUserMoneyTransformCtrl : MonoBehaviour {

	public Transform normalGame_Plan;
	public Transform FreeGame_Plan;
	public Transform userMoney;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void ChangeUserMoneyTransform(bool p_isFreeGame)
	{
		
		if (!p_isFreeGame)
		{
			// The localPosition written next overrides the world position kept by SetParent.
			userMoney.SetParent(normalGame_Plan,true);
			userMoney.localPosition =new Vector3(10.0f,-48f,0.0f);
			userMoney.localScale = Vector3.one;
		}
		else
		{
			userMoney.SetParent(FreeGame_Plan,true);
			userMoney.localPosition = new Vector3(10.0f,0f,0.0f);
			userMoney.localScale = Vector3.one;
		}
		
	}
}
