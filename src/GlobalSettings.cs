/*
 * Keeps audio, vibration, tilt, day-cycle and graphics options in PlayerPrefs and applies the
 * graphics ones to QualitySettings and RenderSettings. Awake finds the UI controls under UIPAUSE,
 * copies them into static fields through setValues, fills the four preset rows, then LoadSettings
 * restores saved values or picks a preset from device memory and clock speed. Each frame Update
 * saves any control that differs from its cached value, decides whether the graphics controls
 * match a preset or count as Custom, and, while not Custom, pushes the chosen preset back into the
 * controls. Graphics values reach the engine and storage only when ApplyGraphics runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class GlobalSettings : MonoBehaviour
{
	/// <summary>
	/// True in scenes with build index 1 or 2; only there is the day-cycle toggle read or saved.
	/// </summary>
	public static bool notLevel;
	public static float volumeEffects;
	public static float volumeMusic;
	public static bool vibro;
	public static bool tiltControls;
	public static bool dayCycle;
	/// <summary>
	/// The static control references are shared by every instance and filled by setValues from the
	/// matching M fields, so the static methods can reach the UI.
	/// </summary>
	public static Slider sliderVolumeEffects;
	public static Slider sliderVolumeMusic;
	public static Toggle useVibro;
	public static Toggle useDayCycle;
	public Slider sliderVolumeEffectsM;
	public Slider sliderVolumeMusicM;
	public Toggle useVibroM;

	public Toggle useDayCycleM;

	public static Terrain[] tera;

	public static TOD_Sky sky;

	public static Dropdown presets;
	public static Dropdown textureQuality;
	public static Dropdown skyQuality;
	public static Dropdown antiAliasing;
	public static Slider cameraFar;

	public static Slider baseMapDist;
	public static Slider treeDist;
	public static Slider grassDist;

	public Terrain[] teraM;

	public TOD_Sky skyM;

	public Dropdown presetsM;
	public Dropdown textureQualityM;
	public Dropdown skyQualityM;
	public Dropdown antiAliasingM;
	public Slider cameraFarM;
	
	public Slider baseMapDistM;
	public Slider treeDistM;
	public Slider grassDistM;
	
	/// <summary>
	/// Derived by ApplyGraphics as minfar plus addfar times the camera-far slider; with the Awake
	/// values 170 and 1500, a slider at 0.5 gives 920.
	/// </summary>
	public static float cameraFarDistance;
	public static float minfar;
	public static float addfar;

	public static float baseMapMin;
	public static float baseMapAdd;
	public static float treeDistMin;
	public static float treeDistAdd;
	public static float treesDist;
	public static float grassDistMin;
	public static float grassDistAdd;

	public float minfarM;
	public float addfarM;

	public float baseMapMinM;
	public float baseMapAddM;
	public float treeDistMinM;
	public float treeDistAddM;
	public float grassDistMinM;
	public float grassDistAddM;
	
	/// <summary>
	/// Rows 0 to 3 are filled by arraysInput, one per preset from Fast to Ultra; the columns follow
	/// presetsChange's parameter order, and gp0 to gp3 hold copies of those rows.
	/// </summary>
	public static float[,] arrayPressets = new float[6, 7];

	/// <summary>
	/// Built by checkCustomPlayer in the same column order; it and gp0 to gp3 need at least seven
	/// elements.
	/// </summary>
	public float[] presetCheck;
	public float[] gp0;
	public float[] gp1;
	public float[] gp2;
	public float[] gp3;
	public float[] gp4;
	public float[] gp5;


	public GameObject graphicsWindow;

	/// <summary>
	/// Custom is true when the graphics controls match no preset row; while clickCustom is set,
	/// checkCustomPlayer reports non-Custom until checkQuality clears the flag.
	/// </summary>
	public static bool Custom;
	public static bool clickCustom;

	public float minFog;
	public float addFog;

	public static float SM;
	public static float GHZ;
	public static int recomendPreset;
	public static bool highScreen;

	void Awake ()
	{
		// Each named child must exist, or Find returns null and the chained lookup throws.
		Transform ui = transform.Find ("UIPAUSE");
		sliderVolumeEffectsM = ui.Find ("VolumeWin").Find ("VolumeEffects").GetComponent<Slider> ();
		sliderVolumeMusicM = ui.Find ("VolumeWin").Find ("VolumeMusic").GetComponent<Slider> ();
		useVibroM = ui.Find ("VolumeWin").Find ("Toggle").GetComponent<Toggle> ();
		
		presetsM = ui.Find ("QualitySettings").Find ("Presets").GetComponent<Dropdown>();
		textureQualityM = ui.Find ("QualitySettings").Find ("CameraFar").Find("TextureQuality").GetComponent<Dropdown>();
		antiAliasingM = ui.Find ("QualitySettings").Find ("TreeDist").Find("AntiAliasing").GetComponent<Dropdown>();
		cameraFarM = ui.Find ("QualitySettings").Find ("CameraFar").GetComponent<Slider>();
		treeDistM = ui.Find ("QualitySettings").Find ("TreeDist").GetComponent<Slider>();
		
		graphicsWindow = ui.Find ("QualitySettings").gameObject;

		minfarM = 170f;
		addfarM = 1500f;
	
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2) {
			notLevel = true;
		} else {
			notLevel = false;
		}

		clickCustom = false;
	
		// Order matters: setValues publishes the controls that LoadSettings writes, and
		// arraysInput fills the rows that checkCustomPlayer compares against.
		setValues ();
		arraysInput ();

		LoadSettings ();
	}
	void Update(){
		checkVolume ();
		checkCustomPlayer ();
		checkQuality ();
		checkDayCycle ();
	}

	/// <summary>
	/// Like checkVolume, only where the day cycle setting is loaded (notLevel).
	/// </summary>
	public void checkDayCycle(){
		if (notLevel && dayCycle != useDayCycle.isOn) {
			saveDayCycle();
		}
	}
	public static void saveDayCycle(){
		dayCycle = useDayCycle.isOn;

		if (dayCycle == true) {
			PlayerPrefs.SetInt("DayCycle", 1);
		}else PlayerPrefs.SetInt("DayCycle", 0);
	}


	public void checkVolume(){
		// Any difference saves all three values, so one frame may write them up to three times;
		// after that the cached fields equal the controls and nothing more is written.
		if (volumeEffects != sliderVolumeEffects.value) {
			saveVolume();		
		}
		if (volumeMusic != sliderVolumeMusic.value) {
			saveVolume();
		}
		if (vibro != useVibro.isOn) {
			saveVolume();
		}
	}

	public static void saveVolume(){
		volumeEffects = sliderVolumeEffects.value;
		volumeMusic = sliderVolumeMusic.value;
		vibro = useVibro.isOn;

		PlayerPrefs.SetFloat("VolumeEffects", volumeEffects);
		PlayerPrefs.SetFloat("VolumeMusic", volumeMusic);

		if (vibro == true) {
			PlayerPrefs.SetInt("Vibro", 1);
		}else PlayerPrefs.SetInt("Vibro", 0);



	}
	public static void saveControls(bool tiltctrl){
		// Stored as a float 1 or 0, which LoadSettings reads back with GetFloat.
		tiltControls = tiltctrl;

		if (tiltctrl == true) {
			PlayerPrefs.SetFloat("tiltControl", 1);
		}else PlayerPrefs.SetFloat("tiltControl", 0);

	
	}

	public static void ApplyGraphics(){
		
		
		
		// Dropdown index 0 to 3 maps to masterTextureLimit 3 down to 0, so index 0 drops three mip
		// levels and index 3 uses full-size textures.
		if (textureQuality.value == 0)
		{
			QualitySettings.masterTextureLimit = 3;
		}if (textureQuality.value == 1)
		{
			QualitySettings.masterTextureLimit = 2;
		}if (textureQuality.value == 2)
		{
			QualitySettings.masterTextureLimit = 1;
		}if (textureQuality.value == 3)
		{
			QualitySettings.masterTextureLimit = 0;
		}



		
		// Index 0 to 3 gives 0, 2, 4 or 8 anti-aliasing samples.
		if (antiAliasing.value == 0)
		{
			QualitySettings.antiAliasing = 0;
		}
		if (antiAliasing.value == 1)
		{
			QualitySettings.antiAliasing = 2;
		}
		if (antiAliasing.value == 2)
		{
			QualitySettings.antiAliasing = 4;

		}if (antiAliasing.value == 3)
		{
			QualitySettings.antiAliasing = 8;
		}

		treesDist = treeDist.value;
		
		cameraFarDistance = minfar + addfar * cameraFar.value;
		// Fog thins as the view reaches further: a slider at 0.5 gives 0.005 - 0.5/285 ≈ 0.00325,
		// and from about 0.9975 upward the result would fall below 0.0015, so it is held there.
		RenderSettings.fogDensity = 0.005f - (cameraFar.value/ 285);
		if (RenderSettings.fogDensity < 0.0015f) RenderSettings.fogDensity = 0.0015f;
		SaveGraphics ();
		
	}

	public static void SaveGraphics(){
		if (Custom) {
			PlayerPrefs.SetInt ("GraphicsSave.custom", 1);
		} else {
			PlayerPrefs.SetInt ("GraphicsSave.custom", 0);
		}
		PlayerPrefs.SetInt ("GraphicsSave.presets", presets.value);


		PlayerPrefs.SetInt ("GraphicsSave.textureQuality", textureQuality.value);
		PlayerPrefs.SetInt ("GraphicsSave.AA", antiAliasing.value);
		PlayerPrefs.SetFloat ("GraphicsSave.cameraFar", cameraFar.value);
		PlayerPrefs.SetFloat ("GraphicsSave.treeDist", treeDist.value);
		
	}
	
	/// <summary>
	/// clickCustom makes the next check report non-Custom, so checkQuality applies the preset; only
	/// presets 0 and 1 can be recommended, hence just ppFast or ppNormal.
	/// </summary>
	public void restoreDefault(){
		clickCustom = true;
		Custom = false;
		presets.value = recomendPreset;

		if (recomendPreset == 0)ppFast();
		if (recomendPreset == 1)ppNormal();
		ApplyGraphics ();
		
	}

	public static void LoadSettings(){
		
		if (PlayerPrefs.HasKey ("GraphicsSave.presets")) {
			SM = SystemInfo.systemMemorySize;
			GHZ = SystemInfo.processorFrequency;
			// Normal (1) needs at least 1300 MHz and 1800 MB together; for example 1200 MHz with
			// 4000 MB still gives Fast (0).
			if (GHZ >= 1300f & SM >= 1800f) {
				recomendPreset = 1;

			}else recomendPreset = 0;

			if (Screen.width > 1000 || Screen.height > 1400) {
				highScreen = true;
			}
		

			if (PlayerPrefs.GetInt ("GraphicsSave.custom") == 1) {
				Custom = true;
			}else Custom = false;
			
		
			// The controls are restored first so ApplyGraphics below rebuilds the engine settings
			// from them and saves them again.
			presets.value = PlayerPrefs.GetInt ("GraphicsSave.presets");
			
			textureQuality.value = PlayerPrefs.GetInt ("GraphicsSave.textureQuality");
			antiAliasing.value = PlayerPrefs.GetInt ("GraphicsSave.AA");
			cameraFar.value = PlayerPrefs.GetFloat ("GraphicsSave.cameraFar");
			treeDist.value = PlayerPrefs.GetFloat ("GraphicsSave.treeDist");
			

			
			ApplyGraphics ();
		} else {
			SM = SystemInfo.systemMemorySize;
			GHZ = SystemInfo.processorFrequency;
			if (GHZ >= 1300f & SM >= 1800f) {
				recomendPreset = 1;
				GoogleAnalytics.Instance.LogScreen ("Detected High Performance Device , Was seted Normal Quality");
				GoogleAnalytics.Instance.LogEvent( "Hardware Stats","System Memory","Memory Size", Mathf.RoundToInt(SM));
				GoogleAnalytics.Instance.LogEvent( "Hardware Stats","Processor","Frequency", Mathf.RoundToInt(GHZ));
			}else {
				recomendPreset = 0;
				GoogleAnalytics.Instance.LogScreen ("Detected Low Performance Device , Was seted Fast Quality");
			}
			
			presets.value = recomendPreset;
			
			if (recomendPreset == 0)ppFast();
			if (recomendPreset == 1)ppNormal();
		
			
			// This writes the GraphicsSave keys, so later launches take the branch above.
			ApplyGraphics ();
		}
		if (PlayerPrefs.HasKey ("VolumeEffects"))
		{

			sliderVolumeEffects.value = PlayerPrefs.GetFloat ("VolumeEffects");
			volumeEffects = sliderVolumeEffects.value;
			sliderVolumeMusic.value = PlayerPrefs.GetFloat ("VolumeMusic");
			volumeMusic = sliderVolumeMusic.value;
			if (PlayerPrefs.GetInt ("Vibro") == 0) {
				useVibro.isOn = false;
			} else useVibro.isOn = true;

			vibro = useVibro.isOn;
		}else {
			// Without saved volumes only the music slider gets a default; the effects slider keeps
			// its own value.
			sliderVolumeMusic.value = 0.5f;
			volumeMusic = sliderVolumeMusic.value;
		}if (PlayerPrefs.HasKey ("tiltControl")) {
			if (PlayerPrefs.GetFloat ("tiltControl") == 1) {
				tiltControls = true;
			} else {
				tiltControls = false;
			}
		
		}
	// Day cycle defaults to on when never saved.
	if (notLevel){
		if (PlayerPrefs.HasKey("DayCycle"))
			{
				if (PlayerPrefs.GetInt("DayCycle") == 1)
				{
					dayCycle = true;
				}else dayCycle = false;
			}else dayCycle = true;
			useDayCycle.isOn = dayCycle;
		}
		
		
	}
	/// <summary>
	/// Writes tq, aa, cf and td into the shared controls; the engine changes only when
	/// ApplyGraphics later reads them.
	/// </summary>
	public static void presetsChange(int tq, int sq, int aa, float cf, float bmd, float td, float gd){
		textureQuality.value = tq;
		antiAliasing.value = aa;
		cameraFar.value = cf;
		treeDist.value = td;
	}
	/// <summary>
	/// ppFast to ppUltra pass the same numbers as rows 0 to 3 in arraysInput; changing one without
	/// the other makes that preset always show as Custom.
	/// </summary>
	public static void ppFast ()
	{
		presetsChange(3, 1, 0, 0.00f, 0.00f, 0.00f, 0.00f);
	}

	public static void ppNormal ()
	{
		presetsChange(3, 2, 0, 0.5f, 0.17f, 0.5f, 0.18f);
	}
	
	
	public static void ppHigh ()
	{
		presetsChange(3, 2, 0, 1f, 0.59f, 1f, 0.52f);
	}
	
	public static void ppUltra ()
	{
		presetsChange(3, 2, 1, 1f, 1f, 1f, 1f);
	}
	//---------
	public static void pVeryLow ()
	{
		presetsChange(0, 0, 0, 0.0f, 0.0f, 0.0f, 0.0f);
	}
	
	public static void pLow ()
	{
		presetsChange(1, 0, 0, 0.1f, 0.07f, 0.092f, 0.118f);
	}
	
	public static void pMedium ()
	{
		presetsChange(2, 1, 0, 0.288f, 0.3f, 0.23f, 0.33f);
	}
	
	public static void pGood ()
	{
		presetsChange(3, 2, 0, 0.62f, 0.59f, 0.48f, 0.52f);
	}
	
	public static void pHigh ()
	{
		presetsChange(3, 2, 1, 0.77f, 0.79f, 0.7f, 0.61f);
	}
	
	public static void pUltra ()
	{
		presetsChange(3, 2, 2, 1f, 1f, 1f, 1f);
	}
	//--------------
	public void checkCustomPlayer ()
	{
		// Runs only while the graphics window is shown.
		if (graphicsWindow.active) {
			// Columns 0, 2, 3 and 5 come from the controls, while 1, 4 and 6 come from the
			// selected preset, matching its arraysSet row.
			presetCheck [0] = textureQuality.value;
			if (presets.value == 0) 
				presetCheck [1] = 1; else presetCheck [1] = 2;
			
			presetCheck [2] = antiAliasing.value;
			presetCheck [3] = cameraFar.value;
			
			
			if (presets.value == 0)
				presetCheck [4] = 0.0f;
			if (presets.value == 1)
				presetCheck [4] = 0.17f;
			if (presets.value == 2)
				presetCheck [4] = 0.59f;
			if (presets.value == 3)
				presetCheck [4] = 1f;
			
			
			presetCheck [5] = treeDist.value;
			
			if (presets.value == 0)
				presetCheck [6] = 0.0f;
			if (presets.value == 1)
				presetCheck [6] = 0.18f;
			if (presets.value == 2)
				presetCheck [6] = 0.52f;
			if (presets.value == 3)
				presetCheck [6] = 1f;


				
			float c0 = 0;
			float c1 = 0;
			float c2 = 0;
			float c3 = 0;
			
			float c4 = 0;
			float c5 = 0;
			// A counter resets on any mismatch, so it reaches 7 only when every column equals that
			// row; column 4 differs per row, so only the selected preset can match. Example:
			// preset 1 with texture 3, anti-aliasing 0, camera-far 0.5 and tree 0.5 gives
			// {3,2,0,0.5,0.17,0.5,0.18}, equal to gp1; camera-far 0.6 matches nothing and makes
			// Custom true.
			for (int t=0; t<7; t++) {
				if (presetCheck [t] == gp0 [t])
					c0++;
				else c0 = 0;
				if (presetCheck [t] == gp1 [t])
					c1++;
				else c1 = 0;
				if (presetCheck [t] == gp2 [t])
					c2++;
				else c2 = 0;
				if (presetCheck [t] == gp3 [t])
					c3++;
				else c3 = 0;
				
			}
			if (clickCustom == false) {
				if (c0 == 7 || c1 == 7 || c2 == 7 || c3 == 7) {
					Custom = false;
				} else
					Custom = true;
			} else
				Custom = false;
		} //check graphics on screen
	} //check custom settings
	
	void checkQuality ()
	{
		// While not Custom, the selected preset is written back into the controls every frame, so
		// an edit stays only if checkCustomPlayer marks it Custom first; indexes above 3 change no
		// control.
		if (Custom == false) {
			if (presets.value == 0)
				ppFast ();
			if (presets.value == 1)
				ppNormal ();
			if (presets.value == 2)
				ppHigh ();
			if (presets.value == 3)
				ppUltra ();
			presets.captionText.text = presets.options [presets.value].text;
			clickCustom = false;
		} else
			presets.captionText.text = "   Custom";
	}
	//================
	void setValues(){
		presets = presetsM;
		textureQuality = textureQualityM;
		antiAliasing = antiAliasingM;
		cameraFar = cameraFarM;
		minfar = minfarM;
		addfar = addfarM;
		baseMapMin = baseMapMinM;
		baseMapAdd = baseMapAddM;
		treeDistMin = treeDistMinM;
		treeDistAdd = treeDistAddM;
		
		treeDist = treeDistM;
		grassDistMin = grassDistMinM;
		grassDistAdd = grassDistAddM;

		sliderVolumeEffects = sliderVolumeEffectsM;
		sliderVolumeMusic = sliderVolumeMusicM;
		useVibro = useVibroM;
		useDayCycle = useDayCycleM;
	}

	void arraysInput(){
		arraysSet (0, 3, 1, 0, 0.00f, 0.00f, 0.00f, 0.00f);
		arraysSet (1, 3, 2, 0, 0.5f, 0.17f, 0.5f, 0.18f);
		arraysSet (2, 3, 2, 0, 1f, 0.59f, 1f, 0.52f);
		arraysSet (3, 3, 2, 1, 1f, 1f, 1f, 1f);
	}
	/// <summary>
	/// Writes row a, then recopies rows 0 to 3 into gp0 to gp3 on every call, so after the four
	/// calls in arraysInput each gp array holds its final row.
	/// </summary>
	void arraysSet(int a, float a1, float a2, float a3,
	               float a4, 
               float a5, 
               float a6, 
               float a7
	               ){
		arrayPressets [a, 0] = a1;
		arrayPressets [a, 1] = a2;
		arrayPressets [a, 2] = a3;
		arrayPressets [a, 3] = a4;
		arrayPressets [a, 4] = a5;
		arrayPressets [a, 5] = a6;
		arrayPressets [a, 6] = a7;
		for (int t=0; t<7; t++) {
			gp0[t] = arrayPressets[0, t];
		}for (int t=0; t<7; t++) {
			gp1[t] = arrayPressets[1, t];
		}for (int t=0; t<7; t++) {
			gp2[t] = arrayPressets[2, t];
		}for (int t=0; t<7; t++) {
			gp3[t] = arrayPressets[3, t];
		}
		
	}
}
