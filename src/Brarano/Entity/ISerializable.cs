namespace Brarano.Entity
{
	/// <summary>
	/// Marks the entities that Serializable turns to and from JSON.
	/// </summary>
	public interface ISerializable
	{
	}
}
