/*
 * Declares the Alignment enum: None plus six corner and middle anchor positions.
 */
namespace HWRcomponent {

	public enum Alignment {
		None,
		LeftTop,
		RightTop,
		LeftBot,
		RightBot,
		MiddleTop,
		MiddleBot
	};
}
