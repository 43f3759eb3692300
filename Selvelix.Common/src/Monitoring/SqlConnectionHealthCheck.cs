/*
 * Health check that reports SQL Server healthy when a connection opens and, if a test query is
 * set, that query runs without error. Any exception is turned into an Unhealthy result instead of
 * being thrown, and the connection is disposed before the method returns.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace Selvelix.Common.Monitoring;

public class SqlConnectionHealthCheck : IHealthCheck
{
    private const string _defaultTestQuery = "Select 1";

    public SqlConnectionHealthCheck(string connectionString) : this(connectionString, _defaultTestQuery)
    {
    }

    /// <summary>
    /// A null testQuery skips the query, so only opening the connection is tested; the one-argument
    /// constructor uses "Select 1".
    /// </summary>
    public SqlConnectionHealthCheck(string connectionString, string? testQuery)
    {
        ConnectionString = Guard.IsNotNull(connectionString);
        TestQuery = testQuery;
    }

    public string ConnectionString { get; }

    public string? TestQuery { get; }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
    {
        using (var connection = new SqlConnection(ConnectionString))
        {
            try
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                if (TestQuery != null)
                {
                    var command = connection.CreateCommand();
                    command.CommandText = TestQuery;

                    // Any rows the query returns are ignored; only success or failure counts.
                    await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
                }
            }
            catch (DbException e)
            {
                // Database errors also carry their ErrorCode in the result data.
                var data = new System.Collections.Generic.Dictionary<string, object>
            {
                { nameof(e.ErrorCode), e.ErrorCode }
            };

                return HealthCheckResult.Unhealthy(e.Message, e, data);
            }
            catch (Exception e)
            {
                // Other exceptions, cancellation of the token included, give an Unhealthy result
                // with no extra data.
                return HealthCheckResult.Unhealthy(e.Message, e);
            }
        }

        return HealthCheckResult.Healthy("OK");
    }
}
