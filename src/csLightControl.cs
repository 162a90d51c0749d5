/*
 * Once Delay seconds have passed, fades the light's intensity by Down per second until it reaches
 * zero.
 */
using UnityEngine;

public class csLightControl : MonoBehaviour
{
	public Light _lihgt;
	private float _time;
	public float Delay = 0.5f, Down = 1;
	void Update(){
		_time += Time.deltaTime;
		if(_time > Delay){
			if(_lihgt.intensity > 0.0f){
					_lihgt.intensity -= Time.deltaTime * Down;
			}
			if(_lihgt.intensity <= 0.0f){
				_lihgt.intensity = 0.0f;
}
}}}
