// Stands in for the file-sync service's own service host: answers WCF contracts of the client library as
// SOAP 1.1 over HTTP (what the clients' BasicHttpBinding sends), reading the wire shapes from the contracts.
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace FileSyncService;

internal sealed class SoapHost : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Dictionary<string, (OperationDescription Operation, object Handler)> _operations = new();

    public SoapHost(string baseAddress) => _listener.Prefixes.Add(baseAddress);

    /// <summary>Answers each operation of the contract with the handler's public method of the same name.</summary>
    public SoapHost Serve<TContract>(object handler)
    {
        foreach (var operation in ContractDescription.GetContract(typeof(TContract)).Operations)
        {
            _operations[operation.Messages[0].Action] = (operation, handler);
        }
        return this;
    }

    public void Start()
    {
        _listener.Start();
        _ = Task.Run(ListenAsync);
    }

    public void Dispose() => _listener.Close();

    private async Task ListenAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
            {
                return;
            }
            // Each request runs on its own task against the one handler object, so calls can
            // overlap, whereas a WCF service host given a single instance runs them one at a time
            // under its default concurrency mode.
            _ = Task.Run(() => Answer(context));
        }
    }

    private void Answer(HttpListenerContext context)
    {
        Message reply;
        try
        {
            reply = Dispatch(context.Request);
        }
        catch (DeclaredFault fault)
        {
            reply = fault.Reply;
            context.Response.StatusCode = 500;
        }
        catch (Exception e)
        {
            // The exception's own message goes to the client as the fault reason, whereas WCF by
            // default hides it behind a generic internal-error message unless exception details
            // are turned on.
            var reason = (e as TargetInvocationException)?.InnerException?.Message ?? e.Message;
            reply = Message.CreateMessage(MessageVersion.Soap11, new FaultCode("Server"), reason, null);
            context.Response.StatusCode = 500;
        }
        context.Response.ContentType = "text/xml; charset=utf-8";
        using (var writer = XmlDictionaryWriter.CreateTextWriter(context.Response.OutputStream))
        {
            reply.WriteMessage(writer);
        }
        context.Response.Close();
    }

    private Message Dispatch(HttpListenerRequest request)
    {
        var action = request.Headers["SOAPAction"]?.Trim('"') ?? "";
        // The handler is matched by method name only and need not implement the contract, whereas
        // a WCF service host requires its service type to implement it.
        if (!_operations.TryGetValue(action, out var entry) || entry.Handler.GetType().GetMethod(entry.Operation.Name) is not { } method)
        {
            throw new ActionNotSupportedException($"The file-sync service does not serve '{action}'.");
        }

        var input = entry.Operation.Messages[0].Body;
        var reader = Message.CreateMessage(XmlReader.Create(request.InputStream), int.MaxValue, MessageVersion.Soap11).GetReaderAtBodyContents();
        reader.ReadStartElement(input.WrapperName, input.WrapperNamespace);
        var arguments = input.Parts.Select(p => new DataContractSerializer(p.Type, p.Name, p.Namespace).ReadObject(reader)).ToArray();
        object result;
        try
        {
            result = method.Invoke(entry.Handler, arguments);
        }
        catch (TargetInvocationException e) when (e.InnerException is FaultException fault && fault.GetType().IsGenericType
            && entry.Operation.Faults.FirstOrDefault(f => f.DetailType == fault.GetType().GetGenericArguments()[0]) is { } declared)
        {
            // a fault the operation declares: its detail goes as the contract names it, so the client raises it typed
            var detail = fault.GetType().GetProperty("Detail")!.GetValue(fault);
            throw new DeclaredFault(Message.CreateMessage(MessageVersion.Soap11, null, new FaultBody(fault.Reason, declared, detail)));
        }

        return Message.CreateMessage(MessageVersion.Soap11, null, new ReplyBody(entry.Operation.Messages[1].Body, result));
    }

    private sealed class DeclaredFault(Message reply) : Exception
    {
        public Message Reply => reply;
    }

    /// <summary>A SOAP 1.1 fault whose detail is written as the contract's fault description names it.</summary>
    private sealed class FaultBody(FaultReason reason, FaultDescription declared, object detail) : BodyWriter(true)
    {
        protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
        {
            const string envelope = "http://schemas.xmlsoap.org/soap/envelope/";
            writer.WriteStartElement("s", "Fault", envelope);
            writer.WriteStartElement("faultcode", "");
            writer.WriteQualifiedName("Server", envelope);
            writer.WriteEndElement();
            writer.WriteElementString("faultstring", "", reason.GetMatchingTranslation().Text);
            writer.WriteStartElement("detail", "");
            new DataContractSerializer(declared.DetailType, declared.Name, declared.Namespace).WriteObject(writer, detail);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }

    private sealed class ReplyBody(MessageBodyDescription body, object result) : BodyWriter(true)
    {
        protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
        {
            writer.WriteStartElement(body.WrapperName, body.WrapperNamespace);
            if (body.ReturnValue is { } value && value.Type != typeof(void))
            {
                new DataContractSerializer(value.Type, value.Name, value.Namespace).WriteObject(writer, result);
            }
            writer.WriteEndElement();
        }
    }
}
