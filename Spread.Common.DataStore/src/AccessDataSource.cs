/*
 * Loads tables from Access database files into DataSets through the JET OLE DB provider. Every
 * public query path ends in GetDataFrom, which finds the database file with GetDBPath and then
 * fills a new DataSet from the given SQL.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace Spread.Common.DataStore
{
	public class AccessDataSource
	{
		internal AccessDataSource()
		{
		}

		/// <summary>
		/// Tries three folders in order: a folder stored in a registry value, then a fixed folder
		/// under Program Files, then the relative Data folder. The last folder is returned even if
		/// the file is missing there, so a missing database surfaces only when Fill runs.
		/// </summary>
		private string GetDBPath(string dbName)
		{
			string dir = string.Empty;
			string file = string.Format("\\{0}", dbName);

			Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("FarPoint.Win.Spread\\Common7");
			if (rk != null)
			{
				dir = (string)rk.GetValue("v13.45.20203.0");
			}

			if (!File.Exists(dir + file))
			{
				dir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\GrapeCity\\Spread.NET 13\\Common\\";
			}

			if (!File.Exists(dir + file))
			{
				dir = "Data\\";
			}
			dir = dir + file;

			return dir;
		}

		private static string QuoteTableName(string dataTable)
		{
			// Removes every backtick because the name is placed between backticks in the query. A
			// null name becomes empty.
			return (dataTable ?? string.Empty).Replace("`", string.Empty);
		}

		public DataSet GetNWINDData(string dataTable)
		{
			string query = string.Format("Select*From `{0}`", QuoteTableName(dataTable));
			return this.GetNWINDDataComplete(query);
		}

		public DataSet GetNWINDDataComplete(string query)
		{
			return this.GetDataFrom("Nwind.mdb", query);
		}

		public DataSet GetDataFrom(string dbName, string query)
		{
			string dataPath = GetDBPath(dbName);
			var dataConnect = new OleDbConnection("Provider=Microsoft.JET.OLEDB.4.0;data source=" + dataPath);
			var dataSet = new DataSet();
			OleDbDataAdapter adapter = new OleDbDataAdapter(query, dataConnect);
			// Fill opens and closes the connection itself, so the caller gets a filled DataSet
			// with no open connection.
			adapter.Fill(dataSet);
			return dataSet;
		}

		public DataSet GetDataFromTable(string dbName, string dataTable)
		{
			string query = string.Format("Select * From `{0}`", QuoteTableName(dataTable));
			return this.GetDataFrom(dbName, query);
		}
	}
}
