using System.Collections.Generic;

public class Classe {

	public int classeId;
	public int life;
	// ids of the effects the class resists
	public List<int> resistanceList;

	public string getFaceName(int skinNumber)
	{
		return "sprites/faces/char_" + classeId + "_" + skinNumber;
	}
}
