// SQL Server stand-in: registered under <entityFramework><interceptors>, it makes SQLite run what Entity Framework
// and the project send. The SQLite EF6 provider emits CHARINDEX and last_rows_affected(), which only its native
// interop build has; the project's own T-SQL (SqlQuery / ExecuteSqlCommand) uses TOP n and SET IDENTITY_INSERT.
// Both go through TSql.Translate, the translation that the TDS side uses too.
using System;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;

namespace SqlServerStandIn
{
    public class SqlServerInterceptor : DbCommandInterceptor
    {
        static SqlServerInterceptor()
        {
            TSql.RegisterFunctions();
        }

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = TSql.Translate(command.CommandText);
        }

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            command.CommandText = TSql.Translate(command.CommandText);
        }

        public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            command.CommandText = TSql.Translate(command.CommandText);
        }
    }
}
