using UnityEngine;

/// <summary>
/// The game's state across screens: the picks, flags and counts that one screen sets and another reads.
/// </summary>
public class GameManager {
	public static readonly GameManager Instance = new GameManager();

	public Vector3 old_position;
	public int abc, fex, colr, eat, candy, fruit, stick;
	public float i_timer;
	public bool b_eat, b_letter, b_shape, b_color, b_timer_off, p_sugar;
}
