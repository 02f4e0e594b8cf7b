// Working replacement for the maker's response types (not served).
namespace GALREVAN.Framework.Common.Responses;

public record Response(int StatusCode, string Message);

public record ResponseObject<T>(T Data) : Response(200, "Success");

public record ResponseError(int StatusCode, string Message) : Response(StatusCode, Message);
