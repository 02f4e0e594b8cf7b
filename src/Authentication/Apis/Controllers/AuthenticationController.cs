/*
 * Exposes one versioned POST endpoint that passes the posted login model to the user service and
 * relays whatever it returns.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Identity.Authentication;
using GALREVAN.Identity.Business;

namespace GALREVAN.Authentication.Apis.Controllers;

/// <summary>Sign-in.</summary>
[ApiVersion("1.0")]
[ApiController]
[Route("v{api-version:apiVersion}/authentication")]
public class AuthenticationController(IUserService userService, ILogger<AuthenticationController> logger) : ApiControllerBase(logger)
{
    /// <summary>Signs in to the application of ApplicationCode.</summary>
    [HttpPost("jwt/login")]
    public async Task<IActionResult> LoginAsync(LoginModel model)
    {
        var response = await userService.LoginAsync(model);
        // The HTTP status comes from the response object, so service refusals such as 400, 401 or
        // 403 reach the client unchanged along with the body.
        return StatusCode(response.StatusCode, response);
    }
}
