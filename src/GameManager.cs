/*
 * Holds static audio and level helpers. Start caches the AudioSource and the good and bad clip
 * arrays in statics, so the static methods can play a random clip and remember its length.
 * LoadLevel stores the requested name in nextLevelname and then loads the scene named Loading. The
 * banner and dialog methods have empty bodies.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	private static AudioSource myAu;
	
	public AudioClip[] backMusic;
	
	public AudioClip[] Au_good;
	
	public AudioClip[] Au_bad;
	
	public static string myURL = "market://search?q=pub:Sample+Studio";
	
	private static GameObject _HomeDialog;
	private static GameObject _QuitDialog;
	
	public static string nextLevelname;
	
	public static void LoadLevel(string nameLevel){
		
		nextLevelname = nameLevel;
		
		Application.LoadLevel("Loading");
	}
	
	public void changeBackGround(int ID){
		audio.clip = backMusic[ID];
		audio.Play();
	}
	
	public GameObject WinnerEffect;
	
	public GameObject QuitDialog;
	
	void Awake () {
	}
	
	private static AudioClip[] Au_good_temp;
	private static AudioClip[] Au_bad_temp;
	
	private static float soundLength;
	
	void Start () {
		// The static sound methods rely on Start having run; until then myAu and the clip arrays
		// are null.
		myAu = audio;
		
		Au_bad_temp = Au_bad;
		Au_good_temp = Au_good;
		
		HideBanner();
		
		DialogManager.Instance.SetLabel("YES","CANCEL","NO");
	}
	
	void Update () {
	}
	
	public static void PauseSound(){
		myAu.Pause();
	}
	public static void PlaySound(){
		myAu.Play();
	}
	
	public static void PlayGood(){
		
		// Random.Range with ints excludes the maximum, so any index from 0 to Length-1 can be
		// picked; an empty array throws.
		AudioClip clip = Au_good_temp[UnityEngine.Random.Range(0,Au_good_temp.Length)];
		
		AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		
		// getSoundLength returns the length of whichever good or bad clip played last.
		soundLength = clip.length;
	}
	
	public static void PlayBad(){
		
		AudioClip clip = Au_bad_temp[UnityEngine.Random.Range(0,Au_bad_temp.Length)];
		
		AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		
		soundLength = clip.length;
	}
	
	public static float getSoundLength(){
		return soundLength;
	}
	
	public static void showHomeDialog(){
		
		if(_HomeDialog == null){
			
		}
	}
	
	public static void ShowBanner(){
	}
	public static void HideBanner(){
	}
	
	public static void ShowInterStitial(){
	}
	
	void OnDestroy(){
	}
}
