/*
 * Runs the whole API in memory through WebApplicationFactory and drives it over HTTP. The tests
 * cover the Swagger routes, per-application sign-in scoping, the refusal and failed-count rules,
 * the user-collection lookup behind UserModel and navigation selection. Most tests share one
 * fixture factory, so state such as failed counts carries over between them.
 */
using System.Net.Http.Json;
using GALREVAN.Authentication.Apis;
using GALREVAN.Framework.Common.Responses;
using GALREVAN.Identity.Business;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GALREVAN.Authentication.Tests;

public class ApiTests(WebApplicationFactory<Startup> factory) : IClassFixture<WebApplicationFactory<Startup>>
{
    private const string Shop = "a0000000-0000-0000-0000-000000000002";
    private readonly HttpClient _client = factory.CreateClient();

    private static Task<HttpResponseMessage> Login(HttpClient client, string password, string user = "alice", string app = "ADMIN", bool rememberMe = false) =>
        client.PostAsJsonAsync("v1/authentication/jwt/login", new { username = user, password, applicationCode = app, rememberMe });

    private async Task<LoginResponse> SignIn(string app, bool rememberMe = false) =>
        (await (await Login(_client, "Alice@123", app: app, rememberMe: rememberMe)).Content.ReadFromJsonAsync<ResponseObject<LoginResponse>>()).Data;

    [Fact]
    public async Task Swagger_lists_the_routes()
    {
        var json = await _client.GetStringAsync("swagger/v1/swagger.json");
        Assert.Contains("/v{api-version}/navigations", json);
        Assert.Contains("/v{api-version}/authentication/jwt/login", json);
        Assert.Equal(401, (int)(await _client.GetAsync("hangfire")).StatusCode);
    }

    [Fact]
    public async Task Sign_in_is_scoped_to_the_application_code()
    {
        var admin = await SignIn("ADMIN");
        var shop = await SignIn("SHOP", rememberMe: true);
        Assert.Equal(2, admin.ListApplication.Count);
        Assert.Equal("USER_VIEW ADMIN_STAFF", $"{admin.ListRight.Single().Code} {admin.ListRole.Single().Code}");
        Assert.Equal("ORDER_VIEW SHOP_STAFF", $"{shop.ListRight.Single().Code} {shop.ListRole.Single().Code}");
        Assert.True(shop.ExpiresAt > admin.ExpiresAt.AddDays(1));
    }

    [Fact]
    public async Task Sign_in_refusals()
    {
        // A separate factory deserializes its own IdentityData, so the failed counts this test
        // builds up stay off the shared fixture's users.
        using var ownData = new WebApplicationFactory<Startup>();
        async Task Expect(int status, string password, string user = "alice", string app = "ADMIN") =>
            Assert.Equal(status, (int)(await Login(ownData.CreateClient(), password, user, app)).StatusCode);
        await Expect(400, "");
        await Expect(400, "Alice@123", app: "NOPE");
        await Expect(401, "Alice@123", "nobody");
        await Expect(403, "Bob@123", "bob");
        // Two failures and then the correct password succeed and reset the count; after three
        // failures the correct password gets 403, because the limit is checked only once the hash
        // matches. These statuses fit a MaxFailedLogin of three.
        foreach (var (status, password) in new[] { (401, "x"), (401, "x"), (200, "Alice@123"), (401, "x"), (401, "x"), (200, "Alice@123"), (401, "x"), (401, "x"), (401, "x"), (403, "Alice@123") })
            await Expect(status, password);
    }

    [Fact]
    public async Task User_model_follows_the_user_collection()
    {
        var login = await SignIn("ADMIN");
        Assert.Equal("Alice", login.UserModel.FullName);
        // UserCollection is static, so this reload reaches every factory in the process; the test
        // expects UserModel to be looked up at read time.
        UserCollection.Instance.Load([new BaseUserModel(login.UserId, "alice", "Renamed")]);
        Assert.Equal("Renamed", login.UserModel.FullName);
    }

    [Fact]
    public async Task Navigations_follow_the_application_precedence()
    {
        Assert.Equal(401, (int)(await _client.GetAsync("v1/navigations")).StatusCode);
        _client.DefaultRequestHeaders.Authorization = new("Bearer", (await SignIn("ADMIN")).TokenString);
        // Each tuple is the parentAppId query, the X-ApplicationId header and the expected
        // navigation. A non-empty parentAppId beats the header, which beats the token's
        // application. For example, parent ...0001 with the Shop header yields Users.
        foreach (var (parentAppId, header, name) in new[] { ("", "", "Users"), (Shop, "", "Orders"), ("", Shop, "Orders"), ("a0000000-0000-0000-0000-000000000001", Shop, "Users") })
        {
            _client.DefaultRequestHeaders.Remove("X-ApplicationId");
            _client.DefaultRequestHeaders.Add("X-ApplicationId", header);
            var reply = await _client.GetFromJsonAsync<ResponseObject<List<NavigationModel>>>("v1/navigations?parentAppId=" + parentAppId);
            Assert.Equal(name, reply.Data.Single().Name);
        }
    }
}
