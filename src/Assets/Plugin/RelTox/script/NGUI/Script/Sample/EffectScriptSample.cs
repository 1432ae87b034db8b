/*
 * An empty NcEffectBehaviour subclass that lists the Unity callbacks as a template; none of them
 * does any work.
 */
using UnityEngine;

public class EffectScriptSample : NcEffectBehaviour {
		
    void Awake () {
        // GameObject有効化で１度だけ
	}
	
    void Start () {
        // 最初の描画前に１度だけ
	}
	
    void Update () {
	}
	
    void FixedUpdate () {
	}

	public void LateUpdate () {
        // １フレーム内に１回だけ呼ばれる
	}

	void OnDrawGizmos () {
	}
	
}
