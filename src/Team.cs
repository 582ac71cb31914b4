/*
 * List of warriors; the player model holds one for the team and one for the bench.
 */
using System.Collections.Generic;

public class Team {

	public List<Warrior> warriorList = new List<Warrior>();
}
