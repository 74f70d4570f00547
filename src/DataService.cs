using UnityEngine;
using SQLite4Unity3d;
using System.Collections.Generic;
using System.IO;

public class DataService
{
	//Connection with database with .NET class 'SQLiteConnection'
	private SQLiteConnection _connection;
 
	//Constructor, will be called when instantiate class to check and create (if don't exist) database
	public DataService(string DatabaseName)
	{
		#region File copy mechanism
		// The database is kept in persistent storage so that it can be opened for writing.
		var dbPath = string.Format ("{0}/{1}", Application.persistentDataPath, DatabaseName);

        // Check if file already exist
        if (!File.Exists(dbPath))
		{
			Debug.Log("Database not in Persistent path");
			#region Load Database
			// This path reads from inside the Android package, so it only works where the app is
			// packaged as a jar.
			WWW loadDb = new WWW ("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);

			// The loop blocks the calling thread until the copy has finished, so the constructor
			// does not return before that.
			while (!loadDb.isDone)
			{
				//Wait until finish coping file
			}
			//Write whole file
			File.WriteAllBytes (dbPath, loadDb.bytes);
			#endregion
			Debug.Log("Database written");
		}
		       
		#endregion
		//Creation of data connection using the SQLite class 
		_connection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
		Debug.Log("Final PATH: " + dbPath);
	}
 
	//Method for try connection and console message.
	public void CreateDB()
	{
		// Dropping the table first means each call starts from the same four rows, and it also
		// removes any rows added earlier.
		_connection.DropTable<Person>();
		//Creation of Table described in the <Person> Class
		_connection.CreateTable<Person>();
 
		//Population of the Table with example data
		_connection.InsertAll(new[]{
			new Person{
				Id = 1,  
				Name = "Sam",
				Surname = "Carter",
				Age = 56},
			new Person{Id = 2, 
				Name ="Ben",
				Surname = "Miller",
				Age = 16},
			new Person{ Id = 3,
				Name = "John",
				Surname = "Doe",
				Age = 25},
			new Person{ Id = 4, 
				Name = "Leo",
				Surname = "Grant",
				Age = 37}
			});
	}
 
	// Retrieve all data
	public IEnumerable<DataList> GetDataList()
	{
		// The table query is lazy, so the database is read only when the result is enumerated.
		return _connection.Table<DataList>();
	}

	public IEnumerable<Person> GetPersons()
	{
		return _connection.Table<Person>();
	}
}
