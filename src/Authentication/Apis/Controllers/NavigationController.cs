/*
 * Serves a versioned GET endpoint that returns the navigation entries a calling user may see in
 * one application. The action passes a callback to ExecuteFunction, which supplies the request
 * user and an application id. The callback picks the application, loads the user, derives that
 * user's right codes for it, and asks the navigation handler for entries matching those codes. The
 * four handlers are injected once and only read afterwards.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.Common.Responses;
using GALREVAN.Identity.Business;
using GALREVAN.Identity.Business.Helpers;
using System.Collections.Generic;

namespace GALREVAN.Authentication.Apis.Controllers
{
    /// <summary>
    /// Controller xử lý các thao tác liên quan đến navigation
    /// </summary>
    [ApiVersion("1.0")]
    [ApiController]
    [Route("v{api-version:apiVersion}/navigations")]
    public class NavigationController : ApiControllerBase
    {
        private readonly INavigationHanlder _navigationHanlder;
        private readonly IUserHandler _userHandler;
        private readonly IRightMapUserHandler _rightMapUserHandler;
        private readonly IRightHandler _rightHandler;

        /// <summary>
        /// NavigationController Constructor
        /// </summary>
        public NavigationController(INavigationHanlder navigationHanlder, IRightHandler rightHandler, IRightMapUserHandler rightMapUserHandler, IUserHandler userHandler, ILogger<AuthenticationController> logger) : base(logger)
        {
            _navigationHanlder = navigationHanlder;
            _rightHandler = rightHandler;
            _rightMapUserHandler = rightMapUserHandler;
            _userHandler = userHandler;
        }

        /// <summary>
        /// API lấy các navigation của một ứng dụng theo quyền của user.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(typeof(ResponseObject<List<NavigationModel>>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetByUserAsync(Guid? parentAppId = null)
        {
            return await ExecuteFunction<IList<NavigationModel>>(async (RequestUser user, Guid? appId) =>
            {
                // The query parameter wins, then the id supplied by ExecuteFunction, then the
                // user's own application. For example, if both parentAppId and appId are null,
                // user.ApplicationId is used.
                var applicationId = parentAppId ?? appId ?? user.ApplicationId;

                var response = await _userHandler.FindAsync(user.UserId);
                // Any other response type, including a failure, makes the callback yield null
                // rather than a list.
                if (!(response is ResponseObject<UserPasswordModel> dataResponse))
                    return null;

                var userModel = dataResponse.Data;

                // The same applicationId scopes both the right lookup and the navigation query
                // below, so they refer to one application.
                var rightCodes = await userModel.GetRightCodes(applicationId, _rightHandler, _rightMapUserHandler);

                return await _navigationHanlder.GetByRightCodesAsync(applicationId, rightCodes);
            });
        }
    }
}
