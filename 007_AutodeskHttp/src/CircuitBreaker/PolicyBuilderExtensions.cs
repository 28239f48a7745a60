using System;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Autodesk.Extensions;
using Autodesk.Http.OAuth;
using Polly;

namespace Autodesk.Http.CircuitBreaker
{
    public static class PolicyBuilderExtensions
    {
        /// <summary>
        /// Polly PolicyBuilder extension handling Naive 1Forge HTTP related exceptions.  
        /// If an exception is not handled here, you should add an appropriate handler before this extension.
        /// Some custom API predicates and errors are specific to a given API and as such you should configure your policy
        /// builders in your API flavor.  2LO implies naive, which and so the unsigned and unencrypted 1Forge exception
        /// signatures appear here.  3LO and DLL are slightly more advanced, but one would imagine transient network exceptions
        /// would not factor into the presence or absence of signed/encrypted requests.
        /// Note, TaskCanceledException is a subclass of OperationCanceledException 
        /// Note, WebException may be the inner exception of a HttpRequestException 
        /// </summary>
        public static PolicyBuilder<IRestClientContext> OrStandardHttpExceptions(this PolicyBuilder<IRestClientContext> builder)
        {
            Check.IsNotNull(builder, nameof(builder));

            return builder
                .Or<TimeoutException>(ex =>         //Some cases of WebException HTTP requests manifest as TimeoutException
                {
                    Exception ex2 = ex;
                    var exhttp = ex2.InnerException as HttpRequestException;

                    if (exhttp != null)
                        ex2 = exhttp;

                    var exweb = ex2.InnerException as WebException;

                    if (exweb != null)
                        return ProcessWebExceptionErrors(exweb);

                    var exoc = ex2.InnerException as OperationCanceledException;

                    if (exoc != null)
                        return true;

                    return false;
                })
                .Or<HttpRequestException>(ex =>     //Some cases of WebException HTTP requests manifest as HttpRequestException
                {
                    var webEx = ex.InnerException as WebException;

                    if (webEx != null)
                        return ProcessWebExceptionErrors(webEx);

                    var win32Ex = ex.InnerException as Win32Exception;

                    return win32Ex?.NativeErrorCode == 12002;   //Win32Exception, InternetTimeout
                })
                .Or<WebException>(ProcessWebExceptionErrors)
                .Or<OAuthTokenInvalidException>();    //Add to 2LO API's for more explicit break of 401 from refresh policy
        }

        private static bool ProcessWebExceptionErrors(WebException webEx)
        {
            switch (webEx.Status)
            {
                case WebExceptionStatus.NameResolutionFailure:
                case WebExceptionStatus.ConnectFailure:
                case WebExceptionStatus.ReceiveFailure:
                case WebExceptionStatus.SendFailure:
                case WebExceptionStatus.PipelineFailure:
                case WebExceptionStatus.TrustFailure:
                case WebExceptionStatus.SecureChannelFailure:
                case WebExceptionStatus.KeepAliveFailure:
                case WebExceptionStatus.Timeout:
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    return true;
                default:
                    var ioEx = webEx.InnerException as System.IO.IOException;
                    var socketEx = ioEx?.InnerException as SocketException;

                    if (socketEx != null)
                    {
                        switch (socketEx.SocketErrorCode)
                        {
                            case SocketError.NetworkDown:
                            case SocketError.NetworkUnreachable:
                            case SocketError.NetworkReset:
                            case SocketError.ConnectionReset:
                            case SocketError.TimedOut:
                            case SocketError.ConnectionRefused:
                            case SocketError.HostDown:
                            case SocketError.HostUnreachable:
                                return true;
                        }
                    }
                    break;
            }
            return false;
        }

    }
}
