// Stand-in for NGUI's UILabel: a plain replacement written from the scripts' calls, not NGUI's code.
// It only holds the text that a label shows.
public class UILabel : UnityEngine.MonoBehaviour {
	public string text;
}
