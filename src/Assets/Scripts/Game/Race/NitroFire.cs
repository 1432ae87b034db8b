/*
 * Animates a nitro flame. Each frame it steps the texture offset through four half-size cells,
 * turns the flame about its local z axis toward the environment camera, and fades the tint alpha
 * once alphaTime seconds have passed. SetCurrentActiveNitros picks normal or super tints for this
 * material, the fire2 material and flashFire, and restarts the fade timer. OnEnable also restarts
 * the timer and restores the alpha that Awake read.
 */
using UnityEngine;

public class NitroFire : MonoBehaviour
{
	const string COLOR_NAME = "_TintColor";

	static Color32 color_normal = new Color32( 59, 48, 48, 128 );
	static Color32 color_super = new Color32( 166, 228, 34, 128 );
	
	public static Color32 color_super_fire1 = new Color32(61, 86, 0, 69);
	public static Color32 color_normal_fire1 = new Color32(42, 65, 39, 69);
	public static Color32 color_super_fire2 = new Color32(166, 228, 34, 128);
	public static Color32 color_normal_fire2 = new Color32(128, 128, 128, 128);
	public static Color32 color_super_ai = new Color32(255, 48, 0, 77);

	public float alphaTime = 4f;
	public float timeFactor = 1f;
	public FlashFire flashFire;

	public GameObject fire2;

	Material material;
	Material materialFire2;

	[HideInInspector]
	public Transform cameraTransform;
	[HideInInspector]
	public Transform cachedTransform;
	[HideInInspector]
	public Transform parentTransform;

	Color NitroColor
	{
		get
		{
			return orgColor;
		}
		set
		{
			orgColor = value;
			material.SetColor( COLOR_NAME, orgColor );
		}
	}

	Color orgColor;
	float orgAlpha;
	float currentTime;
	int colorId;

	void Awake()
	{
		colorId = Shader.PropertyToID( COLOR_NAME );
		material = transform.gameObject.renderer.material;
		cameraTransform = RaceGhostManager.envCameraManager.GetCurrentCamera().transform;
		cachedTransform = transform;
		parentTransform = cachedTransform.parent;
		
		orgColor = material.GetColor( colorId );
		orgAlpha = orgColor.a;

		materialFire2 = fire2.renderer.material;
	}

	void OnEnable()
	{
		currentTime = 0f;
		
		// Reset color
		orgColor.a = orgAlpha;
		material.SetColor( colorId, orgColor );
	}

	public void SetCurrentActiveNitros( int activeNitros, bool isAi )
	{
		// Two or more active nitros select the super tints. AI cars get their own super tint, but
		// only for the main flame.
		if( activeNitros >= 2 )
		{
			NitroColor = isAi ? color_super_ai : color_super;
			materialFire2.SetColor(COLOR_NAME, color_super_fire2);
			flashFire.SetColor(color_super_fire1);
		}
		else
		{
			NitroColor = color_normal;
			materialFire2.SetColor(COLOR_NAME, color_normal_fire2);
			flashFire.SetColor(color_normal_fire1);
		}
	
		currentTime = 0f;
	}

	void Update()
	{
		// A time scale below 0.5 freezes the frame stepping, the rotation and the fade together.
		if (Time.timeScale < 0.5f)
			return;
		
		currentTime += Time.deltaTime;

		Vector2 offset = material.mainTextureOffset;

		// The offset cycles through (0,0), (0.5,0), (0,0.5) and (0.5,0.5), then returns to (0,0).
		offset.x += 0.5f;
		if (offset.x >= 1f)
		{
			offset.x = 0f;
			offset.y += 0.5f;
			if (offset.y >= 1f)
			{
				offset.y = 0f;
			}
		}
		
		material.mainTextureOffset = offset;

		if (cameraTransform != null)
		{
			// Update transform
			Vector3 v = parentTransform.InverseTransformPoint( cameraTransform.position );
			// Atan2(x, y) gives the camera's angle around the parent's local z axis, measured from
			// its y axis; it is negated before being written into the flame's z rotation.
			float a= Mathf.Atan2( v.x, v.y ) * Mathf.Rad2Deg;
			v = cachedTransform.localEulerAngles;
			v.z = -a;
			cachedTransform.localEulerAngles = v;       
		}

		if( currentTime > alphaTime )
		{
			// Alpha falls linearly from orgAlpha. With alphaTime 4 and timeFactor 1, it is half of
			// orgAlpha at 4.5 seconds and zero at 5 seconds.
			orgColor.a = ( 1f - ( currentTime - alphaTime ) * timeFactor ) * orgAlpha;
			material.SetColor( colorId, orgColor );
		}
	}
}
