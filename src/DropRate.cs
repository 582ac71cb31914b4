public class DropRate {

	//item id
	public int drop;
	//percentage
	public int rate;
}
