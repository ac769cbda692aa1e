namespace Game
{
	public interface IUserObject 
	{
		/// <summary>
		/// The player who owns this object. Cards, drop zones and boards all carry it.
		/// </summary>
		UserObject.Owner Player {get; set;}
	}
}
