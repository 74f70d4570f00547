/*
 * Each test boots the app through Setup.Start, then checks what the demo scripts wrote to their UI
 * Text objects or queries DataService directly against the same database files.
 */
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class SqliteDemoTests
{
	[Fact]
	public void CreateDBScriptWritesItsFourPeopleAgainOnEachCreate ()
	{
		Setup.Start ();

		Assert.Equal ("\n[Person: Id=1, Name=Sam, Surname=Carter, Age=56]\n[Person: Id=2, Name=Ben, Surname=Miller, Age=16]"
			+ "\n[Person: Id=3, Name=John, Surname=Doe, Age=25]\n[Person: Id=4, Name=Leo, Surname=Grant, Age=37]",
			Setup.Find<Text> ("Text(CreateDB)").text);
		DataService again = new DataService ("tempDatabase.db");
		// A second CreateDB on the same file must still leave exactly four rows, not eight.
		again.CreateDB ();
		Assert.Equal (4, again.GetPersons ().Count ());
	}

	[Fact]
	public void ExistingDBScriptCopiesTheDatabaseOutOfThePackage ()
	{
		string persistentDataPath = Setup.Start ();

		Assert.True (File.Exists (persistentDataPath + "/existing.db"));
		Assert.StartsWith ("\n[Person: Id=1, Name=Ada, Surname=Brook, Age=34]\n", Setup.Find<Text> ("Text(ExistingDB)").text);
	}

	[Fact]
	public void GetDataListReadsTheServers ()
	{
		Setup.Start ();

		// Assert.Equal compares sequences in order, so GetDataList must return the servers in this
		// order.
		Assert.Equal (new[] { "Blue Harbor", "Iron Ridge", "Pine Hollow" }, new DataService ("existing.db").GetDataList ().Select (s => s.Servername));
	}
}
