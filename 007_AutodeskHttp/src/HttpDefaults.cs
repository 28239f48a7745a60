/*
 * Scheme and Host must stay above EndPoint, since static fields initialize in textual order.
 */
using System;

namespace Autodesk.Http
{
    public static class HttpDefaults
    {
        public static readonly string Scheme = "http";
        public static readonly string Host = "localhost";
        public static readonly Uri EndPoint = new UriStringBuilder(Scheme, Host).ToUri();
    }
}
