/*
 * Draws an immediate-mode GUI health bar above the head transform, with the filled width set by
 * the fraction given to SetHealth.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
		public Texture2D emptyBar;
		
		
		public Texture2D fullBar;

		public Transform head;

		private float length = 1;

		public Vector2 sizeBar = new Vector2(100,10);
		// Use this for initialization
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
		
		}

		public void SetHealth(float health)
		{
				length = health;
		}

		void OnGUI()
		{
				// A fraction of exactly 0 hides the bar, including its background box.
				if(length == 0)
						return;
				Vector2 pos = Camera.main.WorldToScreenPoint (head.position);
				
				// GUI rects measure y down from the top while screen points measure y up from the
				// bottom, hence Screen.height - pos.y.
				GUI.Box(new Rect(pos.x-sizeBar.x/2, Screen.height-pos.y, sizeBar.x, sizeBar.y), string.Empty);
				// Width is sizeBar.x × length; for example 100 × 0.4 gives 40 pixels.
				GUI.DrawTexture(new Rect(pos.x - sizeBar.x/2, Screen.height-pos.y, sizeBar.x*length, sizeBar.y), fullBar);
		}
}
