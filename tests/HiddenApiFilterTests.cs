/*
 * Starts the example app in memory, fetches its generated Swagger JSON and checks the text for
 * present and absent routes and verbs.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using System.Threading.Tasks;
using Xunit;

public class HiddenApiFilterTests
{
    [Fact]
    public async Task LeavesOutOnlyHiddenActions()
    {
        var json = await new WebApplicationFactory<Program>().CreateClient().GetStringAsync("/swagger/v1/swagger.json");
        Assert.Contains("\"/api/user\"", json);
        Assert.Contains("\"get\"", json);
        Assert.DoesNotContain("/api/admin", json);
        Assert.DoesNotContain("\"delete\"", json);
    }
}
