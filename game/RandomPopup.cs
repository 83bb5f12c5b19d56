using UnityEngine;
using System.Collections.Generic;

public class RandomPopup : MonoBehaviour {
	
	public GameObject[] PopupSet;
	private int targetIndex;
	private GameObject SelectedPopup;
	
	public GameObject Popup;
	public GameObject MainMenu;
	
	public void ActivePopup()
	{
		Popup.active = true;
		Start_Popup();
	}
	
	public void Start_Popup()
	{
		List<GameObject> targetList = new List<GameObject> (PopupSet);
    	for(int i = 0; i < 1; i++)
    	{
        targetIndex = Random.Range(0, targetList.Count);
        SelectedPopup = targetList[targetIndex];
		SelectedPopup.SetActiveRecursively(true);
        targetList.Remove(targetList[targetIndex]);
    	}
	}
	
	private void EventDetail()
	{
		#if UNITY_ANDROID
		Application.OpenURL("http://cdn.studio.example/movie/event/event_info.html");
		#endif
		
		#if UNITY_IPHONE
		Application.OpenURL("http://cdn.studio.example/movie/event/event_info.html");
		#endif
		
		Popup.active = false;
		MainMenu.active = true;
	}
}
