/*
 * Fades this Image to fully transparent over one second whenever enabled.
 */
using UnityEngine;

public class PanelFadeOut : MonoBehaviour {
	void OnEnable(){
		GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha(0,1f,false);
	}
}
