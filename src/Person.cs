using SQLite4Unity3d;

/// <summary>
/// The table that DataService.CreateDB fills and the demo scripts print.
/// </summary>
public class Person
{
	[PrimaryKey, AutoIncrement]
	public int Id { get; set; }
	public string Name { get; set; }
	public string Surname { get; set; }
	public int Age { get; set; }
}
