namespace GALREVAN.Identity.Business
{
    /// <summary>
    /// Sign-in request body; ApplicationCode picks which application the reply's token, rights and
    /// roles are scoped to.
    /// </summary>
    public class LoginModel
    {
        /// <summary>
        /// Tài khoản để đăng nhập hệ thống
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Mật khẩu của tài khoản khi đăng nhập hệ thống
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Mã ứng dụng, mỗi ứng dụng truyền vào một mã ứng dụng khác nhau
        /// </summary>
        public string ApplicationCode { get; set; }

        /// <summary>
        /// Có duy trì đăng nhập hay không
        /// </summary>
        public bool RememberMe { get; set; }
    }
}
