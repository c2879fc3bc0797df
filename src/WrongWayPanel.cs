/*
 * Wrong-way warning whose text doubles as a button; clicking it calls RecoverDir on the first boat
 * in BoatsManager. AssignText formats string 1039 with a newline as its argument.
 */
using UnityEngine;
using UnityEngine.UI;

public class WrongWayPanel : UIPanel {

	public Text WrongText;

	public override void GetCompontents ()
	{
		base.GetCompontents ();
		WrongText = transform.Find ("WrongTextBtn").GetComponent<Text> ();
		transform.Find ("WrongTextBtn").GetComponent<Button> ().onClick.AddListener (OnRecoverClick);
	}
				
	public void OnRecoverClick(){
		GoManager.GetControllerByName<BoatsManager> (GoControlEnum.BoatsManager).boatControlList [0].RecoverDir ();
	}

	protected override void AssignText ()
	{
		base.AssignText ();
		WrongText.text = string.Format (DataManager.stringDict [1039], "\n");
	}
}
