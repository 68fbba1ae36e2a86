/*
 * Fades this Image to half opacity over 1.5 seconds whenever enabled.
 */
using UnityEngine;

public class PanelFadeIn : MonoBehaviour {

	void OnEnable(){
		GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha(0.5f,1.5f,false);
	}
}
