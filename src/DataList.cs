/*
 * Row type that SQLite4Unity3d maps to a table named after the class; every column is a string,
 * with Servername marked as primary key.
 */
using SQLite4Unity3d;

public class DataList
{
    [AutoIncrement, PrimaryKey]
    public string Servername { get; set; }
    public string Description { get; set; }
    public string Country { get; set; }
    public string Imagename { get; set; }
    public string Ip { get; set; }
    public string Playercount { get; set; }
    public string Port { get; set; }
    public string Status { get; set; }
    public string Uptime { get; set; }
    public string Version { get; set; }
}
