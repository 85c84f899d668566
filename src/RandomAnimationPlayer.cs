/*
 * Every 4 to 7 seconds, gives each Animation under Main and Other its own random clip, sets it to
 * loop and crossfades to it, then schedules itself again with Invoke.
 */
using UnityEngine;
public class RandomAnimationPlayer : MonoBehaviour {
	public enum ShowAnimations
	{
		standing,
		HandPunch
	}
	public GameObject Main;
	public GameObject Other;
	public Animation[] AllMainAnimation;
	public Animation[] AllOtherAnimation;
	// Use this for initialization
	void Start () {
		AllMainAnimation = Main.GetComponentsInChildren<Animation>();
		AllOtherAnimation = Other.GetComponentsInChildren<Animation>();

		RandomAnimationChange();
	}

	void RandomAnimationChange()
	{
		foreach(Animation anim in AllMainAnimation)
		{
			string NextAnimation = GetRandomAnimation();
			anim[NextAnimation].wrapMode = WrapMode.Loop;
			anim.CrossFade(NextAnimation);
		}
		foreach(Animation anim in AllOtherAnimation)
		{
			string NextAnimation = GetRandomAnimation();
			anim[NextAnimation].wrapMode = WrapMode.Loop;
			anim.CrossFade(NextAnimation);
		}
		Invoke("RandomAnimationChange",Random.Range(4.0f,7f));
	}
	string GetRandomAnimation()
	{
		// Random.Range(0,100)%2 is 0 or 1, naming the enum value "standing" or "HandPunch".
		// "standing" becomes "8-standing motion" on both branches, so every Animation needs clips
		// with those two names or the indexer returns null.
		string Anim = ((ShowAnimations) (Random.Range(0,100)%2)).ToString();
		if(Anim =="standing")
		{
			if(Random.Range(0,1000)%2 == 0)
				Anim = "8-standing motion";
			else
				Anim = "8-standing motion";
		}
		return Anim;
	}
}
