/*
 * Floating "+ScoreAmount" popup from the "GUI" pool. On spawn it maps Master.instance.ScorePoz
 * from the world camera through viewport space onto the GUI camera. It then eases toward 50 units
 * above that point for 30 frames and despawns itself.
 */
using UnityEngine;
using System.Collections;

public class Score : MonoBehaviour {
	public Transform trans;
	public Camera worldCamera;
	public Camera guiCamera;
	public UILabel ScoreLabel;

	public Vector3 Target;

	void OnSpawned(){
		// Caching runs only on the first spawn, because a pooled reuse keeps trans and the
		// cameras.
		if (trans == null) {
						trans = transform;
						worldCamera = Master.instance.Kamera2d;
						guiCamera = Master.instance.KameraGui;
			trans.localScale = new Vector3(1,1,1);
				}

		Vector3 tempVector = worldCamera.WorldToViewportPoint (Master.instance.ScorePoz);

		tempVector = guiCamera.ViewportToWorldPoint(tempVector);

		trans.position = new Vector3(tempVector.x,tempVector.y,0);

		Target = trans.position;
		ScoreLabel.text = "+" + Master.instance.ScoreAmount.ToString();
		StartCoroutine (KoniecE());
	}

	IEnumerator KoniecE(){
		int Liczba = 30;
		while (Liczba > 0) {
			trans.position = Vector3.Lerp(trans.position, new Vector3 (Target.x,Target.y + 50,0), 1.5f * Time.deltaTime);
			yield return new WaitForEndOfFrame();
			Liczba--;
		}
		PathologicalGames.PoolManager.Pools ["GUI"].Despawn (trans);
	}
}
