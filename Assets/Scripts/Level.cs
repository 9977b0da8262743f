using UnityEngine;

/// <summary>
/// Scroll test for a horizontal row of buttons, driven by touch swipes.
/// </summary>
public class Level : MonoBehaviour {

	public Vector2 scrollPosition = Vector2.zero; // Scroll position
	public int buttonWidth = 70;                  // Width of each row
	public GUIStyle scrollViewBarStyle; // The default style of the scrollbar.
	
	private int selected = -1;           // Row the user has selected
	private float scrollVelocity;     // Effectively, how fast did the user swipe?
	private float timeTouchPhaseEnded;     // When did the user end the swipe?
	private float previousDelta;     // Internal state




	void Update () {
		// Only the first touch is read. Further fingers are ignored.
		if (Input.touchCount < 1)
			return;
		Touch touch = Input.touches[0];
		
		switch (touch.phase) {
			case TouchPhase.Began:
				previousDelta = 0;
				scrollVelocity = 0;
				break;
			case TouchPhase.Canceled:
				selected = -1;
				previousDelta = 0;
				break;
			case TouchPhase.Moved:
				// If the finger moved, this is not a swipe
				selected = -1;
				// Change Scroll Position from last position
				previousDelta = touch.deltaPosition.x;
				// The scroll offset moves against the finger by the pixels it moved this frame, so
				// the content follows the finger.
				scrollPosition.x = scrollPosition.x - touch.deltaPosition.x;
				break;
			case TouchPhase.Ended:
				if (selected > -1) {
					// We can do something here, such as select a level
					Debug.Log ("Player selected row " + selected);
				} else {
					// The touch has ended - calculate how fast the touch was moving.
					scrollVelocity 	   = touch.deltaPosition.x / touch.deltaTime;
					timeTouchPhaseEnded = Time.time;
				}
				break;
		}
		

	}

	void OnGUI() {
		// The content is buttonWidth * 20 wide, which is 1400 at 70. Buttons sit every two widths,
		// so the 10th spans 1280–1350.
		scrollPosition = GUI.BeginScrollView(new Rect(124.5f, 100f, 775f, 100f), scrollPosition, new Rect(0f, 0f, buttonWidth * 20, 0f));
		for(int i=0;i<10;i++){
			if(GUI.Button(new Rect((buttonWidth * i * 2) + 20,10f,buttonWidth,buttonWidth),"BTN")){
				print ("Testing "+i);
			}
		}
		GUI.EndScrollView();
		
		if(GUI.Button(new Rect(0f,0f,100f,100f),"BTN")){
			print ("Testing ");
		}
	}

}
