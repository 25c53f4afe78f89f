using UnityEngine;

using DG.Tweening;

public partial class DoorController
{
	// Once the door is open the dot at it fades in and goes live for its 8 seconds, and the door closes
	// again so that Update can open it once more.
	void Close()
	{
		isPowerLive = true;
		PowerUp.GetComponent<SpriteRenderer>().DOColor(new Color(255,255,255,1f), 1f);
		PowerisLive();
		transform.DOScaleY(0f,2f).SetEase(Ease.Linear).OnComplete(ResetSpawn);
	}
}
