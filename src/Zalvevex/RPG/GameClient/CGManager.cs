/*
 * On start, plays begin.mp4 full screen, skippable by input, then deactivates the CG camera.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
public class CGManager : MonoBehaviour {

	public GameObject CGCamera;
	// Use this for initialization
	void Start () {
		Handheld.PlayFullScreenMovie("begin.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		CGCamera.SetActive(false);
	}
}
}
