/*
 * Runs named services with parameters on the PostgreSQL manager held in GContainer, so
 * Program.Initialize must have created M_DB_PG before any call here.
 */
using System.Data;
using AlriLor.RENSANEX.Common.Data;

namespace AlriLor.RENSANEX.Global
{
    /// <summary>
    /// InsideBank 데이터베이스(PostgreSQL)의 서비스 실행
    /// </summary>
    static class GDBService
    {
        public static string LastErrorMessage
        {
            get { return GContainer.M_DB_PG.Service.LastErrorMessage; }
        }

        public static int Execute(string szService, ObjectDictionary odParams, out DataSet ds)
        {
            return GContainer.M_DB_PG.Service.Execute(szService, odParams, out ds);
        }
    }
}
