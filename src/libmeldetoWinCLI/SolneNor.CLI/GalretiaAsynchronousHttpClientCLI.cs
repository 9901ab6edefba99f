/*
 * Defines the managed contract for an asynchronous HTTP client: enums for scheme, method, outcome
 * and status code, a completion delegate, and an interface with four overloads per verb. Each call
 * returns an IGalretiaAsynchronousTransactionCLI and reports through the completion handler with
 * the request outcome, the response, an error and a transaction. URLs come either as a string or
 * as UrlComponentsCLI, and the longer overloads add redirect and timeout arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using QuaveLio.CLI;

namespace SolneNor.CLI
{
    /// <summary>
    /// The handler gets both an HttpRequestResultCLI and an HttpResponseCLI, so the outcome
    /// Success, Failed or Cancelled is reported apart from the status inside the response; the
    /// transaction argument has the same type the send methods return.
    /// </summary>
    public delegate void GalretiaAsyncRequestCompletionHandlerCLI(HttpRequestResultCLI result, HttpResponseCLI response,
  GalretiaErrorCLI error, IGalretiaAsynchronousTransactionCLI transaction);

  /// <summary>
  /// Default enum numbering applies: HTTP is 0 and HTTPS is 1.
  /// </summary>
  public enum HttpSchemeCLI
  {
    HTTP, HTTPS
  }

  /// <summary>
  /// Numbered from 0 in declaration order, Get = 0 through Delete = 4; the client interface has one
  /// method group for each.
  /// </summary>
  public enum HttpMethodCLI
  {
    Get,
    Post,
    Put,
    Patch,
    Delete
  }

  /// <summary>
  /// Cancelled is a separate outcome from Failed, matching the Cancel method on the transaction
  /// interface.
  /// </summary>
  public enum HttpRequestResultCLI
  {
    Success,
    Failed,
    Cancelled
  }

/// <summary>
/// Each member's value is the numeric HTTP status code, so (HttpStatusCLI)404 is
/// HttpStatusNotFound; codes without a member, such as 209 or 419, still cast but give an unnamed
/// value for which Enum.IsDefined returns false.
/// </summary>
public enum HttpStatusCLI
{
    HttpStatusContinue = 100,
    HttpStatusSwitchingProtocols = 101,
    HttpStatusProcessing = 102,
    HttpStatusEarlyHints = 103,
    HttpStatusOk = 200,
    HttpStatusCreated = 201,
    HttpStatusAccepted = 202,
    HttpStatusNonAuthoritativeInformation = 203,
    HttpStatusNoContent = 204,
    HttpStatusResetContent = 205,
    HttpStatusPartialContent = 206,
    HttpStatusMultiStatus = 207,
    HttpStatusAlreadyReported = 208,
    /// <summary>
    /// 226 follows 208 directly; the codes in between have no member.
    /// </summary>
    HttpStatusIMUsed = 226,
    HttpStatusMultipleChoices = 300,
    HttpStatusMovedPermanently = 301,
    HttpStatusFound = 302,
    HttpStatusSeeOther = 303,
    HttpStatusNotModified = 304,
    HttpStatusUseProxy = 305,
    HttpStatusSwitchProxy = 306,
    HttpStatusTemporaryRedirect = 307,
    HttpStatusPermanentRedirect = 308,
    HttpStatusBadRequest = 400,
    HttpStatusUnauthorized = 401,
    HttpStatusPaymentRequired = 402,
    HttpStatusForbidden = 403,
    HttpStatusNotFound = 404,
    HttpStatusMethodNotAllowed = 405,
    HttpStatusNotAcceptable = 406,
    HttpStatusProxyAuthenticationRequired = 407,
    HttpStatusRequestTimeout = 408,
    HttpStatusConflict = 409,
    HttpStatusGone = 410,
    HttpStatusLengthRequired = 411,
    HttpStatusPreconditionFailed = 412,
    HttpStatusPayloadTooLarge = 413,
    HttpStatusURITooLong = 414,
    HttpStatusUnsupportedMediaType = 415,
    HttpStatusRangeNotSatisfiable = 416,
    HttpStatusExpectationFailed = 417,
    /// <summary>
    /// 418 is listed but 419 and 420 are not, so the next member is 421.
    /// </summary>
    HttpStatusImATeapot = 418,
    HttpStatusMisdirectedRequest = 421,
    HttpStatusUnprocessableEntity = 422,
    HttpStatusLocked = 423,
    HttpStatusFailedDependency = 424,
    HttpStatusTooEarly = 425,
    HttpStatusUpgradeRequired = 426,
    HttpStatusPreconditionRequired = 428,
    HttpStatusTooManyRequests = 429,
    HttpStatusRequestHeaderFieldsTooLarge = 431,
    HttpStatusUnavailableForLegalReasons = 451,
    HttpStatusInternalServerError = 500,
    HttpStatusNotImplemented = 501,
    HttpStatusBadGateway = 502,
    HttpStatusServiceUnavailable = 503,
    HttpStatusGatewayTimeout = 504,
    HttpStatusHTTPVersionNotSupported = 505,
    HttpStatusVariantAlsoNegotiates = 506,
    HttpStatusInsufficientStorage = 507,
    HttpStatusLoopDetected = 508,
    HttpStatusNotExtended = 510,
    HttpStatusNetworkAuthenticationRequired = 511
}

  /// <summary>
  /// Each verb has four overloads: string URL or UrlComponentsCLI, each with or without
  /// shouldFollowRedirects and timeout; the short forms take neither value.
  /// </summary>
  public interface IGalretiaAsynchronousHttpClientCLI
  {
    public IGalretiaAsynchronousTransactionCLI Send(IGalretiaUrlRequestCLI request, GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    /// <summary>
    /// shouldFollowRedirects is marshalled as a one-byte bool, and timeout is a plain int whose
    /// unit this interface does not state.
    /// </summary>
    public IGalretiaAsynchronousTransactionCLI Send(IGalretiaUrlRequestCLI request, GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    /// <summary>
    /// Get and Delete take no payload, while Post, Put and Patch take the body as a string after
    /// the headers.
    /// </summary>
    public IGalretiaAsynchronousTransactionCLI Get(string url, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Get(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Get(string url, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    public IGalretiaAsynchronousTransactionCLI Get(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    public IGalretiaAsynchronousTransactionCLI Post(string url, Dictionary<String, String> headers, string payload, GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Post(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, string payload, GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Post(string url, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    public IGalretiaAsynchronousTransactionCLI Post(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    /// <summary>
    /// Put repeats the four-overload pattern of Post, with the same argument order.
    /// </summary>
    public IGalretiaAsynchronousTransactionCLI Put(string url, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Put(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Put(string url, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    public IGalretiaAsynchronousTransactionCLI Put(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    public IGalretiaAsynchronousTransactionCLI Patch(string url, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Patch(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Patch(string url, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    public IGalretiaAsynchronousTransactionCLI Patch(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, string payload,
      GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    /// <summary>
    /// Delete mirrors Get's four overloads and sends no body.
    /// </summary>
    public IGalretiaAsynchronousTransactionCLI Delete(string url, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Delete(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler);

    public IGalretiaAsynchronousTransactionCLI Delete(string url, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);

    public IGalretiaAsynchronousTransactionCLI Delete(UrlComponentsCLI urlComponents, Dictionary<String, String> headers, GalretiaAsyncRequestCompletionHandlerCLI completionHandler,
      [MarshalAs(UnmanagedType.U1)] bool shouldFollowRedirects, int timeout);
  }
}
