/*
 * Orders board cells by their distance from a fixed reference point, nearest first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoardCellDistanceComparer : IComparer<BoardCellController>
{
	private Vector3 refPosition;

	public BoardCellDistanceComparer(Vector3 refPosition)
	{
		this.refPosition = refPosition;
	}

	public int Compare(BoardCellController x, BoardCellController y)
	{
		// The difference is scaled by 10 and truncated, so cells within 0.1 units compare as
		// equal: 2.34 against 2.30 gives (int)0.4 = 0.
		return (int)(10f * ((refPosition - x.transform.position).magnitude - (refPosition - y.transform.position).magnitude));
	}
}
