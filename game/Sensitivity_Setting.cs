/*
 * Keeps a UISlider and a stored rotation sensitivity in step. On the first run the slider starts
 * at 0.2, later runs restore the saved value, and every frame the value is mapped and saved.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Sensitivity_Setting : MonoBehaviour {
	
	public float RotateSens_value;
	public float Slider_input;
	
	bool RotateSens_flag;
	UISlider slider;
	
	
	void Start () {
		
		slider = GetComponent<UISlider>();
		
		RotateSens_flag = ObscuredPrefs.GetBool("RotateSens_flag_002");
		
	
		if(RotateSens_flag == false){
	
			DefaultSlider();
			
			ObscuredPrefs.SetBool("RotateSens_flag_002",true);
		}
			
		
		// On the first run this block is skipped, because the local flag stays false after
		// SetBool.
		if(RotateSens_flag == true){
			
			slider.sliderValue = ObscuredPrefs.GetFloat("inputSlider");
		}
	}
	
	
	
	void Update () {

		OnSliderChange();	
	}
	
	
	
	void OnSliderChange(){
	
		Slider_input = slider.sliderValue;
		
		// Maps the slider value to sensitivity; for example, the default 0.2 gives 0.2*3+0.5 =
		// 1.1.
		RotateSens_value = Slider_input *3;
		RotateSens_value += 0.5f;
	
	
		ObscuredPrefs.SetFloat("inputSlider",Slider_input);
		ObscuredPrefs.SetFloat("RotateSensitivity",RotateSens_value);
	}
	
	
	
	void DefaultSlider(){
		
		Slider_input = 0.2f;
		
		slider.sliderValue = Slider_input;
		
		ObscuredPrefs.SetFloat("inputSlider",Slider_input);
	}
}
