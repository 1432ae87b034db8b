/*
 * Loads and builds car objects from Resources prefabs. LoadCar caches prefabs by name, and the
 * create methods build on it: CreateViewCar places a showroom car with a blob shadow, and
 * CreateRaceCar wraps a painted, scaled copy in a parent object on a given layer.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarFacotry {
	private const string PATH_VIEW = "Prefab/Vehicles/";
	private const string PATH_RACE = "Prefab/VehiclesRace/";
	private const string PATH_TRAFFIC = "Prefab/Traffic/";
	
	/// <summary>
	/// The cache is keyed by name alone, so once a name is cached it is returned whatever path a
	/// later call passes.
	/// </summary>
	private static Dictionary<string, GameObject> loadedCars = new Dictionary<string, GameObject>();
	public static GameObject LoadCar(string name, string path) {
		GameObject car = null;
		if (loadedCars.ContainsKey(name)) {
			car = loadedCars[name];
			// A cached null, from an earlier failed load, is skipped here so the load is tried
			// again.
			if (car != null) {
				return car;
			}
		}
		path = path + name;
		car = Resources.Load(path) as GameObject;
		loadedCars[name] = car;
		if (car == null)
			Debug.Log("LoadCar can not find:" + name);
		return car;
	}

	/// <summary>
	/// Holds one shadow projector height per car, 16 entries in all; SetupShadow indexes it
	/// directly, so the index must be 0 to 15.
	/// </summary>
	public static readonly float[] shadow_positions = new float[] {
		8.5f,9.3f,9,
		9,9,9,
		9,9,9,
		9,9.3f,9,
		9,9.1f,9,
		9.5f
	};
	private static GameObject shadowProjector = null;
	public static void SetupShadow(Transform carTransform, int index) {
		
		if (shadowProjector == null) {
			// The projector prefab is loaded once and kept; every call still creates its own
			// instance.
			shadowProjector = Resources.Load("Projectors/BlobShadowProjector") as GameObject;
		}
		GameObject go = GameObject.Instantiate(shadowProjector) as GameObject;
		Transform shadowTransform = go.transform;
		shadowTransform.parent = carTransform;
		shadowTransform.localScale = Vector3.one;
		
		shadowTransform.localPosition = new Vector3(0, shadow_positions[index], 0);
		// Rotates the projector 90 degrees on X so it points straight down onto the ground under
		// the car.
		shadowTransform.localEulerAngles = new Vector3 (90.0f, 0.0f, 0.0f);
	}
	
	public static GameObject CreateViewCar(string name, Vector3 position, Quaternion rotation) {
		
		GameObject prefab = LoadCar(name, PATH_VIEW);
		if (prefab != null) {
			// The given height is always replaced by 0.05, so the showroom car sits just above the
			// floor.
			position.y=0.05f;
			GameObject go = GameObject.Instantiate(prefab, position, rotation) as GameObject;
			
			// The shadow height is chosen by the current car id, not by the name that was loaded.
			SetupShadow(go.transform, CarInfoManager.CurrentCarId());
			return go;
		}
		return null;
	}

	public static GameObject CreateRaceCar(string name, Vector3 position, Quaternion rotation, PaintInfo paint, bool autoDriver) {
		GameObject prefab = null;

		prefab = LoadCar(name, PATH_VIEW);
		if (prefab != null)
			return CreateCarImp(prefab, position, rotation, 14, paint);

		return null;
	}
	
	public static void RelleaseAll() {
	}
	
	private static Vector3 raceCarScale = new Vector3(0.75f, 0.75f, 0.75f);
	private static GameObject CreateCarImp(GameObject prefab, Vector3 position, Quaternion rotation, int layer, PaintInfo paint) {
		
		GameObject carObj = GameObject.Instantiate(prefab, position, rotation) as GameObject;
		MaterialFactory.SetupForView(carObj, paint);
		
		GameObject wrapperObj = new GameObject(carObj.name);
		wrapperObj.transform.position = position;
		wrapperObj.transform.rotation = rotation;
		// The car is instantiated at the same pose as the wrapper, so after parenting it sits at
		// the wrapper's origin. The 0.75 scale set on the wrapper then shrinks it in place.
		carObj.transform.parent = wrapperObj.transform;
		// Only the wrapper gets the layer; the instantiated car and its children keep the layers
		// from the prefab.
		wrapperObj.layer = layer;
		
		wrapperObj.transform.localScale = raceCarScale;
		
		return wrapperObj;
	}
}
