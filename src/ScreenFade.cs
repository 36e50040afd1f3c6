using UnityEngine;


/// <summary>
/// Full-screen fade overlay that persists across scenes through a single static instance; every
/// static call does nothing without one.
/// </summary>
public class ScreenFade : MonoBehaviour 
{
	public GUITexture currentGUITexture;
	public GameObject eventTarget;
	public float alphaVariation;
	
	public Camera currentCamera;
	
	public string eventTargetFunction;
	
	private static ScreenFade instance;
	private Status status;
	
	private float variation;
	private Color color;
	
	/// <summary>
	/// Multiplies each per-frame alpha step; the default 0.05 becomes 0.15.
	/// </summary>
	private float speed = 3.0f;

	enum Status
	{
		idle = 0,
		fade_in = 1,
		fade_max = 2,
		fade_out = 3
	}

	void Awake() 
	{
		// A scene loaded again brings a second fade; the one already kept stays the instance.
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		instance = this;
		currentGUITexture.color = Color.white;
	}

	void Start() 
	{
		SetSize();
	}
	
	public static void SetDepth(int depth)
	{
		if((instance != null) && (instance.currentCamera.depth != depth))
		{
			instance.currentCamera.depth = depth;
		}
	}
	
	public static void FullDark()
	{
		if(instance != null)
		{
			instance.color = Color.white;
			instance.currentGUITexture.color = instance.color;
		}
	}

	public static void FadeOut(GameObject eventTarget, string eventTargetFunction, float alphaVariation = 0.05f)
	{
		// Management of speed of variation
		if(instance != null)
		{
			alphaVariation *= instance.speed;
			
			FullDark();
			
			instance.alphaVariation = alphaVariation;
			instance.eventTargetFunction = eventTargetFunction;
			
			instance.color = Color.white;
			
			// Sets variation negative for make faded
			instance.variation = -instance.alphaVariation;
			
			// Sets the status of fade, for that function controlls is apliceted
			instance.status = Status.fade_out;
			
			// It makes find functions that are stated from the parameter for when is finished, acts
			if(eventTarget != null)
			{
				// The callback fires at once, before the fade-out runs, unlike Fade, which waits
				// for full darkness.
				eventTarget.SendMessage(eventTargetFunction);
			}
		}
	}
	
	public static void Fade(GameObject eventTarget, string eventTargetFunction, float alphaVariation = 0.05f)
	{
		if(instance != null)
		{			
			// Management of speed of variation
			alphaVariation *= instance.speed;
			
			instance.eventTarget = eventTarget;
			
			instance.alphaVariation = alphaVariation;
			
			instance.eventTargetFunction = eventTargetFunction;
			
			instance.color = Color.white;
			instance.color.a = 0;
			
			// It is positive for make allusion
			instance.variation = instance.alphaVariation;
			
			instance.status = Status.fade_in;
		}
	}
	
	private void SetSize()
	{
		Rect pixelInset = currentGUITexture.pixelInset;
		
		// Screen size for control fade
		int width = Screen.width + 10;
		int height = Screen.height + 10;
		
		// Originates texture center, to make its fill completely all screen
		pixelInset.x = -(width / 2);
		pixelInset.y = -(height / 2);
		pixelInset.width = width;
		pixelInset.height = height;
		
		currentGUITexture.pixelInset = pixelInset;
	}
	
	void OnGUI()
	{
		if(status != Status.idle)
		{
			// Runs per OnGUI call, which can occur several times a frame, so fade speed follows
			// GUI events rather than time.
			color.a += variation;
			
			if(status == Status.fade_in)
			{
				/// Duration ends of function fade, and function is put, that functions as call of
				/// fade
				if(color.a >= 1)
				{
					color.a = 1;
					status = Status.fade_max;
				}
			}
			else if(status == Status.fade_max)
			{
				if(eventTarget != null)
				{
					eventTarget.SendMessage(eventTargetFunction);
				}
				
				variation = -variation;
				status = Status.fade_out;
			}
			else if((status == Status.fade_out) && (color.a <= 0))
			{
				color.a = 0;
				status = Status.idle;
			}
			
			currentGUITexture.color = color;
			SetSize();
		}
	}
}
