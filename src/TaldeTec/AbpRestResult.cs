/*
 * Plain data shapes for a REST response envelope. The generic result holds a typed payload, a
 * target URL, a success flag and authorization flags. The error type holds a code, a message,
 * details and validation text.
 */
namespace TaldeTec
{
    public class AbpRestResult<T>
    {
        public T Result;
        public string TargetUrl;
        public bool Success;
        public ErrorMessage Error;
        public bool UnAuthorizedRequest;
        public bool __abp;
    }

    public class ErrorMessage
    {
        public int Code;
        public string Message;
        public string Details;
        public string ValidationErrors;
    }
}
