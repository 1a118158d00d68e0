/*
 * Wraps a sqlite-net SQLiteConnection and keeps one Database object per path, with Instance bound
 * to "Database.db" in the caches directory. The connection opens lazily on first use with
 * OpenFlags, which start read-only. OpenForWrite must therefore run before that first use, or be
 * followed by ResetConnection, for writes to work. Most sync methods take DatabaseLock and return
 * 0, null, an empty list or default when the connection cannot be opened. The Async methods only
 * run the sync ones on a Task.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talvador.Core
{
	public class Database
	{
		/// <summary>
		/// Returns the cached Database for a path, creating and storing one on a miss; the path is
		/// kept relative and joined to the caches directory later.
		/// </summary>
		public static Database GetInstance(string path)
		{
			Database database;
			if (!databases.TryGetValue(path, out database))
			{
				lock (_instanceLock)
				{
					databases[path] = database = new Database()
					{
						DBFilePath = path
					};
				}
			}
			return database;
		}
		private static readonly object _instanceLock = new Object();

		private static Dictionary<string, Database> databases = new Dictionary<string, Database>();

		/// <summary>
		/// This is declared after _instanceLock and databases because static initializers run in
		/// textual order; placed above them, GetInstance would see a null dictionary.
		/// </summary>
		public static readonly Database Instance = GetInstance("Database.db");

        private SQLiteConnection _connection;
		/// <summary>
		/// Holds the raw relative name; the DBFilePath getter adds the caches directory on each
		/// read.
		/// </summary>
		public string _dbFilePath;

		public string DBFilePath
		{
			get
			{
				// This reads Providers.FileHelper, so the file helper must be registered before
				// the first open. Otherwise the exception is caught in Connection, logged, and the
				// connection stays null.
				return System.IO.Path.Combine(Providers.FileHelper.GetCachesDirectory(), _dbFilePath);
			}
			set
			{
				_dbFilePath = value;
			}
		}

		#region Defaults

		#region Sync
		/// <summary>
		/// Read only when a connection is created; changing it does not affect an already open
		/// connection.
		/// </summary>
		public int OpenFlags = (int)(SQLiteOpenFlags.ReadOnly | SQLiteOpenFlags.FullMutex);
		/// <summary>
		/// Serializes all locked access. Monitor locks are reentrant, so SelectAll can hold this
		/// lock while Query and TableName take it again.
		/// </summary>
		public Object DatabaseLock = new Object();

		public List<T> SelectAll<T>() where T : class, new()
		{
			lock (DatabaseLock)
			{
				var ret = Query<T>("select * from " + TableName<T>());
				return ret;
			}
		}

		public List<T> SelectWhere<T>(string where, params object[] prms) where T : class, new()
		{
			try
			{
				lock (DatabaseLock)
				{
					// The where clause is appended verbatim and prms bind to its ? placeholders,
					// e.g. ("Id = ?", 5) gives "select * from <table> where Id = ?".
					var ret = Query<T>("select * from " + TableName<T>() + " where " + where, prms);
					return ret;
				}
			}
			catch (SQLiteException ex)
			{
				throw ex;
			}
		}

		public List<T> Query<T>(string query, params object[] args) where T : class, new()
		{
			try
			{
				lock (DatabaseLock)
				{
					var retVal = Connection?.Query<T>(query, args);
					// A connection that could not be opened yields an empty list, never null.
					return retVal ?? (new List<T>());
				}
			}
			catch (SQLiteException ex)
			{
                // The warning is logged here, so callers such as SelectWhere receive an exception
                // that has already been logged.
                Log.Warn(ex, "Database Exception");
                throw ex;
			}
		}

		public T Get<T>(Object pk) where T : class, new()
		{
			lock (DatabaseLock)
			{
				// In sqlite-net, Get throws when no row matches, whereas Find below returns null.
				return Connection?.Get<T>(pk);
			}
		}

		public T Find<T>(object pk) where T : class, new()
		{
			try
			{
				lock (DatabaseLock)
				{
					return Connection?.Find<T>(pk);
				}
			}
		    catch (SQLiteException ex)
		    {
                Log.Warn(ex, "Database Exception");
                throw ex;
            }
		}

		public T ExecuteScalar<T>(string query)
		{
			lock (DatabaseLock)
			{
				// When no connection is open this returns default(T), e.g. 0 for int.
				return Connection == null ? default(T) : Connection.ExecuteScalar<T>(query);
			}
		}

		public int Execute(string query, params object[] args)
		{
			lock (DatabaseLock)
			{
				return Connection == null ? 0 : Connection.Execute(query, args);
			}
		}

		public int Insert(Object obj)
		{
			lock (DatabaseLock)
			{
				return Connection == null ? 0 : Connection.Insert(obj);
			}
		}

		public int Update(Object obj)
		{
			lock (DatabaseLock)
			{
				return Connection == null ? 0 : Connection.Update(obj);
			}
		}

		public bool InsertOrUpdate<T>(T obj, DateTime? updateStamp = null, ShouldUpdateDelegate<T> shouldUpdate = null) where T : class, new()
		{
			lock (DatabaseLock)
			{
				// Throws NotSupportedException for types without a primary key; it re-enters
				// DatabaseLock.
				var pkVal = GetPKValue(obj);
				var conn = Connection;

				if (conn != null)
				{
					var found = conn.Find<T>(pkVal);

					// An existing row is left untouched and false is returned when shouldUpdate
					// vetoes; the delegate is never consulted for new rows.
					if (found != null && shouldUpdate != null && !shouldUpdate(found, obj))
					{
						return false;
					}

					if (obj is IUpdatableRow)
						((IUpdatableRow)obj).LastUpdate = updateStamp ?? DateTime.Now;

					// There is no else: a new row is inserted and then updated with the same
					// values, while an existing row is only updated.
					if (found == null)
					{
						conn.Insert(obj);
					}

					conn.Update(obj);

					return true;
				}
			}

			// Reached only when the connection could not be opened.
			return false;
		}


		public int Delete(object objectToDelete)
		{
			lock (DatabaseLock)
			{
				return Connection == null ? 0 : Connection.Delete(objectToDelete);
			}
		}

		/// <summary>
		/// Builds "&lt;pk column&gt; = ?" and relies on DeleteWhere for locking, e.g. pk Id gives
		/// "delete from &lt;table&gt; where Id = ?".
		/// </summary>
		public int DeleteByPk<T>(object pk)
		{
			var conn = Connection;
			if (conn != null)
			{
				var map = conn.GetMapping(typeof(T));
				var pk_ = map.PK ?? throw new NotSupportedException("Cannot delete from " + map.TableName + ": it has no PK");
				return DeleteWhere<T>(pk_.Name + " = ?", pk);
			}
			else
			{
				return 0;
			}
		}

		public int DeleteWhere<T>(string where, params object[] prms)
		{
			lock (DatabaseLock)
			{
				return Connection == null ? 0 : Connection.Execute(DeleteStmt<T>() + " where " + where, prms);
			}
		}

		public int TruncateTable<T>()
		{
			lock (DatabaseLock)
			{
				// Removes every row but keeps the table.
				return Connection == null ? 0 : Connection.Execute(DeleteStmt<T>());
			}
		}

		string DeleteStmt<T>()
		{
			return "delete from " + TableName<T>();
		}
		#endregion

		#region Async

		public Task<List<T>> SelectWhereAsync<T>(string where, params object[] prms) where T : class, new()
		{
			try
			{
				return Task.Factory.StartNew(() => SelectWhere<T>(@where, prms));
			}
			catch (SQLiteException ex)
			{
				throw ex;
			}
		}

		public Task<List<T>> SelectAllAsync<T>() where T : class, new()
		{
			return Task.Factory.StartNew(() => SelectAll<T>());
		}

		/// <summary>
		/// Like the other Async methods, this runs the locked sync call on a pool thread; SQLite
		/// errors surface through the returned task.
		/// </summary>
		public Task<List<T>> QueryAsync<T>(string query, params object[] args) where T : class, new()
		{
			return Task.Factory.StartNew(() => Query<T>(query, args));
		}

		public Task<T> GetAsync<T>(object pk) where T : class, new()
		{
			return Task.Factory.StartNew(() => Get<T>(pk));
		}

		public Task<T> FindAsync<T>(object pk) where T : class, new()
		{
			return Task.Factory.StartNew(() => Find<T>(pk));
		}

		public Task<int> ExecuteAsync(string query, params object[] args)
		{
			return Task.Factory.StartNew(() => Execute(query, args));
		}

		public Task<T> ExecuteScalarAsync<T>(string query)
		{
			return Task.Factory.StartNew(() => ExecuteScalar<T>(query));
		}

		public Task<int> InsertAsync(Object obj)
		{
			return Task.Factory.StartNew(() => Insert(obj));
		}

		public Task<int> UpdateAsync(Object obj)
		{
			return Task.Factory.StartNew(() => Update(obj));
		}

		public Task<bool> InsertOrUpdateAsync<T>(T obj) where T : class, new()
		{
			// Uses the defaults: the current time as the stamp and no shouldUpdate check.
			return Task.Factory.StartNew(() => InsertOrUpdate(obj));
		}

		public Task<int> DeleteAsync(object obj)
		{
			return Task.Factory.StartNew(() => Delete(obj));
		}
		#endregion
		#endregion

		/// <summary>
		/// The next use of Connection reopens with the current OpenFlags, which is how an
		/// OpenForWrite call takes effect on a database that is already open.
		/// </summary>
		public void ResetConnection()
		{
			lock (DatabaseLock)
			{
				_connection?.Close();
				_connection?.Dispose();
				_connection = null;
			}
		}



		/// <summary>
		/// The getter takes no lock of its own. A failed open is logged and leaves the field null,
		/// so the next access tries again. The trailing true tells sqlite-net to store DateTime
		/// values as ticks.
		/// </summary>
		private SQLiteConnection Connection
		{
			get
			{
				if (_connection == null)
				{
					if (_connection == null)
					{
						try
						{
							_connection = new SQLiteConnection(DBFilePath, (SQLiteOpenFlags)OpenFlags, true);
						}
						catch (Exception ex)
						{
							Log.Exception(ex, "Error opening Database Connection.");
						}
					}
				}

				return _connection;
			}
		}

		/// <summary>
		/// CreateTable needs a connection that was opened after OpenForWrite.
		/// </summary>
		public void RegisterType(Type t)
		{
			if (Connection != null)
				Connection.CreateTable(t);
		}

		public string TableName<T>()
		{
			lock (DatabaseLock)
			{
				var tableInfo = Connection?.GetMapping(typeof(T));
				if (tableInfo != null)
					return tableInfo.TableName;
				else
					return string.Empty;
			}
		}

		public object GetPKValue(object obj)
		{
			object pkVal = null;
			lock (DatabaseLock)
			{
				var conn = Connection;
				if (conn != null)
				{
					var map = conn.GetMapping(obj.GetType());
					var pk = map.PK ?? throw new NotSupportedException("Cannot update " + map.TableName + ": it has no PK");
					pkVal = pk.GetValue(obj); //the id of the record we are trying to update or insert
				}
			}

			// Null when no connection is open.
			return pkVal;
		}

        public void OpenForWrite()
        {
            // NoMutex drops SQLite's own locking, leaving serialization to DatabaseLock.
            OpenFlags = (int)(SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.NoMutex);
        }
	}
}
