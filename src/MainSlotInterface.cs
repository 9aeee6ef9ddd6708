/*
 * Main slot contract with one parameterless method for each key A, B, H, I, M and Space.
 */
using UnityEngine;

public interface MainSlotInterface
{
	void KeyA();
	void KeyB();
	void KeyH();
	void KeyI();
	void KeyM();
	void KeySpace();
}
