// Remote database stand-in: the server-side database manager of the remote database server that this
// machine lacks. It runs the program's ODBC queries for real on the machine that hosts it.
using System;
using System.Data;
using System.Data.Odbc;

namespace RENSANEX.Database.Management
{
    public class DatabaseManager : MarshalByRefObject
    {
        private OdbcConnection _connection;

        public string ConnectionString { get; set; }

        public string LastErrorMessage { get; private set; }

        /// <summary>Opens the ODBC connection; 0 on success.</summary>
        public int Connect()
        {
            try
            {
                Close();
                _connection = new OdbcConnection(ConnectionString);
                _connection.Open();
                LastErrorMessage = string.Empty;
                return 0;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Close();
                return -91;
            }
        }

        public void Close()
        {
            if (_connection != null)
                _connection.Dispose();
            _connection = null;
        }

        /// <summary>Runs a query on the open connection; 0 on success.</summary>
        public int ExecuteReader(string query, out DataSet ds)
        {
            ds = null;
            try
            {
                var result = new DataSet();
                using (var command = new OdbcCommand(query, _connection))
                using (var adapter = new OdbcDataAdapter(command))
                    adapter.Fill(result);
                ds = result;
                LastErrorMessage = string.Empty;
                return 0;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return -91;
            }
        }

        /// <summary>Lives as long as the host, like the remote server's own managers.</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
