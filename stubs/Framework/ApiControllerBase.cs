// Working replacement for the maker's controller base (not served).
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.Common.Responses;

namespace GALREVAN.Framework.ApiUtils.Controllers;

/// <summary>Runs actions for the signed-in user.</summary>
public abstract class ApiControllerBase(ILogger logger) : ControllerBase
{
    protected async Task<IActionResult> ExecuteFunction<T>(Func<RequestUser, Guid?, Task<T>> func)
    {
        if (!Guid.TryParse(User.FindFirst("UserId")?.Value, out var userId))
            return Unauthorized(new ResponseError(401, "Unauthorized"));
        Guid.TryParse(User.FindFirst("ApplicationId")?.Value, out var applicationId);
        Guid? appId = Guid.TryParse(Request.Headers["X-ApplicationId"], out var headerId) ? headerId : null;
        try
        {
            return Ok(new ResponseObject<T>(await func(new RequestUser(userId, applicationId), appId)));
        }
        catch (Exception e)
        {
            logger.LogError(e, "Request failed");
            return StatusCode(500, new ResponseError(500, e.Message));
        }
    }
}
