// Stand-in for the touch joystick plugin: position (x and y from -1 to 1) follows a touch inside
// its screen area, measured from the area's centre; zero with no touch there.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Rect area = new Rect(0, 0, 320, 320);
	public Vector2 position;

	void Update()
	{
		position = Vector2.zero;
		foreach (var touch in Input.touches)
			if (area.Contains(touch.position))
				position = new Vector2((touch.position.x - area.x) * 2 / area.width - 1, (touch.position.y - area.y) * 2 / area.height - 1);
	}
}
