using System.Collections.Generic;

namespace GALREVAN.Identity.Business
{
    /// <summary>
    /// Sign-in reply. UserModel is not stored but read from UserCollection.Instance by UserId on
    /// each access, so it reflects the cache at read time rather than at sign-in.
    /// </summary>
    public class LoginResponse
    {
        /// <summary>
        /// Id của user đăng nhập hệ thống thành công
        /// </summary>
        public System.Guid UserId { get; set; }

        /// <summary>
        /// Model của user, model này chỉ chứa các thông tin chung nhất của user
        /// </summary>
        public BaseUserModel UserModel { get { return UserCollection.Instance.GetModel(UserId); } }

        /// <summary>
        /// Token để sử dụng khi User gọi các api của Khóa Luận
        /// </summary>
        public string TokenString { get; set; }

        /// <summary>
        /// Thời gian token được khởi tạo
        /// </summary>
        public System.DateTime IssuedAt { get; set; }

        /// <summary>
        /// Thời gian token hết hạn
        /// sau khoảng thời gian này sẽ phải đănng nhập lại nếu muốn sủ dụng các api
        /// </summary>
        public System.DateTime ExpiresAt { get; set; }

        /// <summary>
        /// Id của ứng dụng mà user đăng nhập
        /// </summary>
        public System.Guid ApplicationId { get; set; }

        /// <summary>
        /// Ứng dụng mà user đã đăng nhập
        /// </summary>
        public ApplicationModel ApplicationModel { get; set; }

        /// <summary>
        /// Danh sách các ứng dụng mà user được quyền truy cập
        /// </summary>
        public List<ApplicationModel> ListApplication { get; set; }

        /// <summary>
        /// Danh sách các quyền của user trên ứng dụng hiện tại
        /// </summary>
        public List<BaseRightModelOfUser> ListRight { get; set; }

        /// <summary>
        /// Danh sách các vai trò của user trên ứng dụng hiện tại
        /// </summary>
        public List<BaseRoleModel> ListRole { get; set; }
    }
}
