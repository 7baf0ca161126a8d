// Stand-in for SL2005.Drawing of the outside library SL2005, which no package registry serves:
// the alignment the grid's visual models take (SG2005), with the members the program sets.
namespace SL2005.Drawing
{
	/// <summary>
	/// Where a cell's text or image sits inside the cell: vertically centred, at the left, in the
	/// middle or at the right.
	/// </summary>
	public enum ContentAlignment
	{
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}
}
