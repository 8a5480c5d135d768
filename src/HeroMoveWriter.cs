/*
 * Records a timed sequence of steps in parallel lists: either integer move IDs or 2D positions,
 * each paired with a time in one shared time list. Readers fetch a step by its index and get false
 * once past the end.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroMoveWriter {

	List<float> masOfTime;
	List<int> masOfMove;

	List<Vector2> masOfPos;

	int nowElement;


	public HeroMoveWriter(){
		masOfTime = new List<float> ();
		masOfMove = new List<int> ();
		masOfPos = new List<Vector2> ();
	}

	/// <summary>
	/// Adds to the time and move lists together, so one index refers to the matching entry in both.
	/// </summary>
	public void addStep(int move_ID, float move_time){
		masOfTime.Add (move_time);
		masOfMove.Add (move_ID);
	}

	public void clearAll(){
		masOfTime.Clear ();
		masOfMove.Clear ();
		masOfPos.Clear ();
	}

	/// <summary>
	/// Returns false when stepID is past the recorded times, and then leaves moveID and moveTime
	/// unchanged.
	/// </summary>
	public bool getStep(int stepID, ref int moveID, ref float moveTime){
		if (stepID >= masOfTime.Count) {
			return false;
		}
		moveID = masOfMove [stepID];
		moveTime = masOfTime [stepID];

		return true;
	}

	public int getLength(){
		return masOfMove.Count;
	}

	public void addStep1(Vector2 move_Pos, float move_time){
		masOfTime.Add (move_time);
		masOfPos.Add (move_Pos);
	}

	public bool getStep1(int stepID, ref Vector2 move_Pos, ref float moveTime){
		if (stepID >= masOfTime.Count) {
			return false;
		}
		move_Pos = masOfPos [stepID];
		moveTime = masOfTime [stepID];

		return true;
	}

	/// <summary>
	/// Checks both lists because position steps share the time list with move steps.
	/// </summary>
	public bool getIsStep1(int stepID){
		if (stepID >= masOfTime.Count || stepID >= masOfPos.Count)
			return false;
		return true;
	}

	/// <summary>
	/// Clears only positions; times and moves are kept.
	/// </summary>
	public void empty(){
		masOfPos.Clear ();
	}

	public int getLength1(){
		return masOfPos.Count;
	}
}
