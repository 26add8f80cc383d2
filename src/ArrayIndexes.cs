/*
 * Wraps an int array in a serializable class so Unity can store it.
 */
using UnityEngine;

[System.Serializable]
public class ArrayIndexes
{
	public int[] indexes;
}
