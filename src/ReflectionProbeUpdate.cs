/*
 * Re-renders the attached reflection probe every updateTime seconds from Start; if there is no
 * probe, nothing is scheduled.
 */
using UnityEngine;

public class ReflectionProbeUpdate : MonoBehaviour {

	public ReflectionProbe probe;
	public float updateTime = 1;
	// Use this for initialization
	void Start () {
		probe = GetComponent<ReflectionProbe> ();
		if(probe){
			InvokeRepeating ("UpdateProbe", 0, updateTime);
		}
	}
	
	void DebugLight(){
	}
	
	void UpdateProbe(){
		if(probe){
			
			probe.RenderProbe ();
		}
	}
}
