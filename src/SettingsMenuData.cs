/*
 * Mirrors the player's saved settings on the menu controls. OnEnable copies each value from
 * playerData into toggles and sliders and applies the graphics quality, and OnDisable writes the
 * controls back and saves. Each on/off setting uses a pair of toggles set to opposite states. The
 * sound and music sliders also apply their volume as they move, through SetSoundSettings and
 * SetMusicSettings.
 */
using UnityEngine;
using CustomTypes;

public class SettingsMenuData : MonoBehaviour {

	public UILabel LblStars;
	public UILabel LblCash;
	public UILabel LblDiamonds;
	
	public UIToggle VibratorOnToggle;
	public UIToggle VibratorOffToggle;
	
	public UIToggle AccelerationAutoToggle;
	public UIToggle AcceletationManualToggle;
	
	public UIToggle TiltToggle;
	public UIToggle TouchToggle;
	
	public UISlider SensitivitySlider;
	
	public UIToggle HighQualityToggle;
	public UIToggle LowQualityToggle;
	
	public UIToggle MotionBlurOnToggle;
	public UIToggle MotionBlurOffToggle;
	
	public UISlider SoundSlider;
	public UISlider MusicSlider;
	
	void OnEnable()
	{
		SetData();
	}
	
	void OnDisable()
	{
		SaveData();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void SetData()
	{
		LblStars.text = SingeltonBase<GameData>.Instance.playerData.totalStars.ToString();		
		LblCash.text = SingeltonBase<GameData>.Instance.playerData.totalCash.ToString();
		LblDiamonds.text = SingeltonBase<GameData>.Instance.playerData.totalGems.ToString();
		
		VibratorOnToggle.Set(SingeltonBase<GameData>.Instance.playerData.isVibrator);
		VibratorOffToggle.Set(!SingeltonBase<GameData>.Instance.playerData.isVibrator);
		
		AccelerationAutoToggle.Set(SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration);
		AcceletationManualToggle.Set(!SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration);
		
		// If controlType is neither tilt nor touch, both toggles keep their current state.
		if(SingeltonBase<GameData>.Instance.playerData.controlType == CustomTypes.ControlType.TILT)
		{
			TiltToggle.Set(true);
			TouchToggle.Set(false);
		}
		else if(SingeltonBase<GameData>.Instance.playerData.controlType == CustomTypes.ControlType.TOUCH)
		{
			TiltToggle.Set(false);
			TouchToggle.Set(true);
		}
		
		SensitivitySlider.value = SingeltonBase<GameData>.Instance.playerData.sensitivity;
		
		if(SingeltonBase<GameData>.Instance.playerData.graphicsQuality == GraphicsQuality.HIGH)
		{
			HighQualityToggle.Set(true);
			LowQualityToggle.Set(false);
			// The quality level is applied from the saved value when the menu opens. A toggle
			// change is stored on disable and applied the next time the menu opens.
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		else if(SingeltonBase<GameData>.Instance.playerData.graphicsQuality == GraphicsQuality.LOW)
		{
			HighQualityToggle.Set(false);
			LowQualityToggle.Set(true);
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		
		MotionBlurOnToggle.Set(SingeltonBase<GameData>.Instance.playerData.isMotionBlur);
		MotionBlurOffToggle.Set(!SingeltonBase<GameData>.Instance.playerData.isMotionBlur);
		
		SoundSlider.value = SingeltonBase<GameData>.Instance.playerData.soundVolume;
		MusicSlider.value = SingeltonBase<GameData>.Instance.playerData.musicVolume;
		
	}
	
	void SaveData()
	{
		SingeltonBase<GameData>.Instance.playerData.isVibrator = VibratorOnToggle.value;
		SingeltonBase<GameData>.Instance.playerData.isAutoAcceleration = AccelerationAutoToggle.value;
		
		// With both toggles off, the stored control type is left unchanged; if both are on, tilt
		// wins.
		if(TiltToggle.value)
		{
			SingeltonBase<GameData>.Instance.playerData.controlType = CustomTypes.ControlType.TILT;
		}
		else if(TouchToggle.value)
		{
			SingeltonBase<GameData>.Instance.playerData.controlType = CustomTypes.ControlType.TOUCH;
		}
		
		SingeltonBase<GameData>.Instance.playerData.sensitivity = SensitivitySlider.value;
		
		// Same rule as the control type: with neither quality toggle on, the stored quality stays.
		if(HighQualityToggle.value)
		{
			SingeltonBase<GameData>.Instance.playerData.graphicsQuality = GraphicsQuality.HIGH;
		}
		else if(LowQualityToggle.value)
		{
			SingeltonBase<GameData>.Instance.playerData.graphicsQuality = GraphicsQuality.LOW;
		}
		
		// Motion blur is taken from the on toggle alone.
		SingeltonBase<GameData>.Instance.playerData.isMotionBlur = MotionBlurOnToggle.value;
		
		SingeltonBase<GameData>.Instance.playerData.soundVolume = SoundSlider.value;
		SingeltonBase<GameData>.Instance.playerData.musicVolume = MusicSlider.value;
		
		
		SingeltonBase<GameData>.Instance.Save();
	}
	
	/// <summary>
	/// Called while the slider moves: it stores the volume and has the sound manager apply it at
	/// once, without saving. The save happens in SaveData when the menu closes.
	/// </summary>
	public void SetSoundSettings()
	{		
		SingeltonBase<GameData>.Instance.playerData.soundVolume = SoundSlider.value;
		SingeltonBase<RaceSoundsManager>.Instance.UpdateSoundLevel ();
	}
	
	public void SetMusicSettings()
	{		
		SingeltonBase<GameData>.Instance.playerData.musicVolume = MusicSlider.value;
		SingeltonBase<RaceSoundsManager>.Instance.UpdateMusicLevel ();
	}
}
