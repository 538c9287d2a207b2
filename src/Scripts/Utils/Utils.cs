/*
 * Static helpers for Godot types: component-wise vector interpolation, reparenting a node by
 * detaching it first, and a text dump of a Vector2 array.
 */
using Godot;

public static class Utils
{
	public enum LeftOrRight
	{
		LEFT,
		NONE,
		RIGHT,
		UP,
	}
	
	/// <summary>
	/// Lerps X and Y separately, e.g. (0,0) to (10,4) by 0.5 gives (5,2).
	/// </summary>
	public static Vector2 Vector2Lerp(Vector2 firstVector, Vector2 secondVector, float by)
	{
		var retval = new Vector2();
		retval.X = Mathf.Lerp(firstVector.X, secondVector.X, by);
		retval.Y = Mathf.Lerp(firstVector.Y, secondVector.Y, by);
		return retval;
	}
	
	public static void AddChildSafe(this Node parentNode, Node childNode)
	{
		if (childNode.GetParent() != null)
		{
			childNode.GetParent().RemoveChild(childNode);
		}
		parentNode.AddChild(childNode);
	}
	
	public enum Trig
	{
		SIN,
		COS,
		TAN,
	}

	public static string ToStringContents(this Vector2[] vector2s)
	{
		string str = "";
		foreach (var vec in vector2s)
		{
			// Every entry, the last included, gets a trailing ", ".
			str += vec.ToString() + ", ";
		}

		return str;
	}
}
