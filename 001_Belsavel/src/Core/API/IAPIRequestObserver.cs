/*
 * Observer told whether an API request succeeded or failed, receiving the request and its
 * ResponseMessage in both cases.
 */
namespace Belsavel.Core.API
{
    public interface IAPIRequestObserver
    {
        void OnAPIRequestSuccess (IAPIRequest request, ResponseMessage response);
        void OnAPIRequestError (IAPIRequest request, ResponseMessage response);
    }
}
