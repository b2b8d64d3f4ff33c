#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace UniversalProtocol {
  public static partial class UniversalService
  {
    /// <summary>
    /// This string forms the first half of every method path, for example
    /// "/UniversalProtocol.UniversalService/getSetting". Client and server must use the same
    /// string, so renaming the proto package or service breaks calls between builds made before and
    /// after the change.
    /// </summary>
    static readonly string __ServiceName = "UniversalProtocol.UniversalService";

    /// <summary>
    /// There is one marshaller per message type, shared by every method that sends or returns it.
    /// stringMessage, for instance, serves as both request and response for invokeScript, getScript
    /// and getScriptByName.
    /// </summary>
    static readonly grpc::Marshaller<global::UniversalProtocol.stringMessage> __Marshaller_stringMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.stringMessage.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.nullMessage> __Marshaller_nullMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.nullMessage.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.cacheItem> __Marshaller_cacheItem = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.cacheItem.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.modules> __Marshaller_UniversalProtocol_modules = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.modules.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.remoteCommandRequest> __Marshaller_UniversalProtocol_remoteCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.remoteCommandRequest.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.remoteCommandResponse> __Marshaller_UniversalProtocol_remoteCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.remoteCommandResponse.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.clientPort> __Marshaller_UniversalProtocol_clientPort = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.clientPort.Parser));
    /// <summary>
    /// Of all the methods, only getSetting uses int32Message.
    /// </summary>
    static readonly grpc::Marshaller<global::UniversalProtocol.int32Message> __Marshaller_int32Message = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.int32Message.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.breakpointHitRequest> __Marshaller_UniversalProtocol_breakpointHitRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.breakpointHitRequest.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.debugResumeResponse> __Marshaller_UniversalProtocol_debugResumeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.debugResumeResponse.Parser));
    static readonly grpc::Marshaller<global::UniversalProtocol.debugResult> __Marshaller_UniversalProtocol_debugResult = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::UniversalProtocol.debugResult.Parser));

    /// <summary>
    /// Every method in this service is unary: one request and one response, with no streaming. A
    /// call finishes only when the server replies or the call fails. The name string is the second
    /// half of the method path and must match the server exactly, including case. For methods that
    /// answer with nullMessage, success means only that the call completed without an RpcException.
    /// </summary>
    static readonly grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.nullMessage> __Method_syncElement = new grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.nullMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "syncElement",
        __Marshaller_stringMessage,
        __Marshaller_nullMessage);

    static readonly grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.cacheItem> __Method_getCacheItem = new grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.cacheItem>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getCacheItem",
        __Marshaller_stringMessage,
        __Marshaller_cacheItem);

    static readonly grpc::Method<global::UniversalProtocol.cacheItem, global::UniversalProtocol.nullMessage> __Method_setCacheItem = new grpc::Method<global::UniversalProtocol.cacheItem, global::UniversalProtocol.nullMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "setCacheItem",
        __Marshaller_cacheItem,
        __Marshaller_nullMessage);

    /// <summary>
    /// invokeScript, getScript and getScriptByName share identical request and response types, so
    /// only the Method object decides which handler runs. Passing the wrong one still compiles and
    /// reaches the wrong handler.
    /// </summary>
    static readonly grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage> __Method_invokeScript = new grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "invokeScript",
        __Marshaller_stringMessage,
        __Marshaller_stringMessage);

    static readonly grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage> __Method_getScript = new grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getScript",
        __Marshaller_stringMessage,
        __Marshaller_stringMessage);

    static readonly grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage> __Method_getScriptByName = new grpc::Method<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getScriptByName",
        __Marshaller_stringMessage,
        __Marshaller_stringMessage);

    /// <summary>
    /// The whole modules message travels in a single request with no streaming, so the full list
    /// has to fit within the message size limits of both channel ends.
    /// </summary>
    static readonly grpc::Method<global::UniversalProtocol.modules, global::UniversalProtocol.nullMessage> __Method_sendModules = new grpc::Method<global::UniversalProtocol.modules, global::UniversalProtocol.nullMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "sendModules",
        __Marshaller_UniversalProtocol_modules,
        __Marshaller_nullMessage);

    /// <summary>
    /// remoteCommand is the only method with its own request and response pair. Every other method
    /// answers with a string message, a cacheItem, a debugResumeResponse or nullMessage.
    /// </summary>
    static readonly grpc::Method<global::UniversalProtocol.remoteCommandRequest, global::UniversalProtocol.remoteCommandResponse> __Method_remoteCommand = new grpc::Method<global::UniversalProtocol.remoteCommandRequest, global::UniversalProtocol.remoteCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "remoteCommand",
        __Marshaller_UniversalProtocol_remoteCommandRequest,
        __Marshaller_UniversalProtocol_remoteCommandResponse);

    static readonly grpc::Method<global::UniversalProtocol.clientPort, global::UniversalProtocol.nullMessage> __Method_setClientPort = new grpc::Method<global::UniversalProtocol.clientPort, global::UniversalProtocol.nullMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "setClientPort",
        __Marshaller_UniversalProtocol_clientPort,
        __Marshaller_nullMessage);

    static readonly grpc::Method<global::UniversalProtocol.int32Message, global::UniversalProtocol.stringMessage> __Method_getSetting = new grpc::Method<global::UniversalProtocol.int32Message, global::UniversalProtocol.stringMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getSetting",
        __Marshaller_int32Message,
        __Marshaller_stringMessage);

    /// <summary>
    /// The reply to a breakpoint hit arrives only as the response of this same call, as a
    /// debugResumeResponse.
    /// </summary>
    static readonly grpc::Method<global::UniversalProtocol.breakpointHitRequest, global::UniversalProtocol.debugResumeResponse> __Method_breakpointHit = new grpc::Method<global::UniversalProtocol.breakpointHitRequest, global::UniversalProtocol.debugResumeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "breakpointHit",
        __Marshaller_UniversalProtocol_breakpointHitRequest,
        __Marshaller_UniversalProtocol_debugResumeResponse);

    /// <summary>
    /// setDebugResult is a separate call from breakpointHit. gRPC gives no ordering between
    /// separate calls unless the caller waits for one to finish before starting the other.
    /// </summary>
    static readonly grpc::Method<global::UniversalProtocol.debugResult, global::UniversalProtocol.nullMessage> __Method_setDebugResult = new grpc::Method<global::UniversalProtocol.debugResult, global::UniversalProtocol.nullMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "setDebugResult",
        __Marshaller_UniversalProtocol_debugResult,
        __Marshaller_nullMessage);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 ties this descriptor to the first service declared in the proto file that
      // UniversalReflection describes.
      get { return global::UniversalProtocol.UniversalReflection.Descriptor.Services[0]; }
    }

    /// <summary>
    /// This is the shared serializer for every marshaller in this class. Messages that support
    /// buffer writing go straight into gRPC's buffer, and all others are first turned into a byte
    /// array.
    /// </summary>
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length must be declared before the buffer writer is requested, so gRPC can size one
        // payload for it. CalculateSize has to agree exactly with what WriteTo then writes, or the
        // declared length and the written bytes disagree.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The parameterless Complete ends a payload already written through the buffer writer. The
        // return keeps the byte-array path below from completing the same context a second time.
        context.Complete();
        return;
      }
      // Without IBufferMessage the message is serialized into a fresh array first, which costs one
      // extra copy of the whole message per call.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static generic holder: the runtime keeps a separate copy of its fields for each T, so this
    /// acts as a per-type cache without locks or a dictionary.
    /// </summary>
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Evaluated once, when the closed type is first used. For
      /// __Helper_MessageCache&lt;cacheItem&gt;, for example, it records whether cacheItem
      /// implements IBufferMessage, so the reflection check is not repeated on every received
      /// message.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// This is the shared deserializer for every marshaller in this class, and the parser passed in
    /// decides the message type. A malformed payload makes ParseFrom throw
    /// InvalidProtocolBufferException.
    /// </summary>
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The type test comes from the static cache rather than from a message instance, because no
      // message exists yet at this point.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parsing from the read-only sequence reads the received segments in place, without first
        // joining them into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Message types without buffer support take this path, where PayloadAsNewBuffer copies the
      // whole payload into a new array before parsing.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Base class for server-side implementations of UniversalService</summary>
    [grpc::BindServiceMethod(typeof(UniversalService), "BindService")]
    public abstract partial class UniversalServiceBase
    {
      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.nullMessage> syncElement(global::UniversalProtocol.stringMessage request, grpc::ServerCallContext context)
      {
        // A method the server subclass does not override answers the caller with
        // StatusCode.Unimplemented and an empty detail string. Binding the service still succeeds.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.cacheItem> getCacheItem(global::UniversalProtocol.stringMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.nullMessage> setCacheItem(global::UniversalProtocol.cacheItem request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.stringMessage> invokeScript(global::UniversalProtocol.stringMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.stringMessage> getScript(global::UniversalProtocol.stringMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.stringMessage> getScriptByName(global::UniversalProtocol.stringMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.nullMessage> sendModules(global::UniversalProtocol.modules request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.remoteCommandResponse> remoteCommand(global::UniversalProtocol.remoteCommandRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.nullMessage> setClientPort(global::UniversalProtocol.clientPort request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.stringMessage> getSetting(global::UniversalProtocol.int32Message request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.debugResumeResponse> breakpointHit(global::UniversalProtocol.breakpointHitRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::UniversalProtocol.nullMessage> setDebugResult(global::UniversalProtocol.debugResult request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for UniversalService</summary>
    public partial class UniversalServiceClient : grpc::ClientBase<UniversalServiceClient>
    {
      /// <summary>Creates a new client for UniversalService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public UniversalServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for UniversalService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public UniversalServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected UniversalServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected UniversalServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Every method below has the same four overloads. The headers, deadline and token variants
      /// only pack their arguments into CallOptions. A null deadline leaves the call without a time
      /// limit, and the default token never cancels it.
      /// </summary>
      public virtual global::UniversalProtocol.nullMessage syncElement(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return syncElement(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.nullMessage syncElement(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives. A failed call, a missed deadline or a
        // cancellation surfaces here as RpcException. The null host leaves the choice of host to
        // the channel.
        return CallInvoker.BlockingUnaryCall(__Method_syncElement, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> syncElementAsync(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return syncElementAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> syncElementAsync(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        // Returns at once. The response, or any RpcException, arrives through the returned call
        // object when it is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_syncElement, null, options, request);
      }
      /// <summary>
      /// getCacheItem returns a whole cacheItem, the same type setCacheItem accepts, so an entry
      /// read here can be written back without conversion.
      /// </summary>
      public virtual global::UniversalProtocol.cacheItem getCacheItem(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getCacheItem(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.cacheItem getCacheItem(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_getCacheItem, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.cacheItem> getCacheItemAsync(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getCacheItemAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.cacheItem> getCacheItemAsync(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_getCacheItem, null, options, request);
      }
      public virtual global::UniversalProtocol.nullMessage setCacheItem(global::UniversalProtocol.cacheItem request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setCacheItem(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.nullMessage setCacheItem(global::UniversalProtocol.cacheItem request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_setCacheItem, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> setCacheItemAsync(global::UniversalProtocol.cacheItem request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setCacheItemAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> setCacheItemAsync(global::UniversalProtocol.cacheItem request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_setCacheItem, null, options, request);
      }
      public virtual global::UniversalProtocol.stringMessage invokeScript(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return invokeScript(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.stringMessage invokeScript(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_invokeScript, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> invokeScriptAsync(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return invokeScriptAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> invokeScriptAsync(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_invokeScript, null, options, request);
      }
      public virtual global::UniversalProtocol.stringMessage getScript(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getScript(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.stringMessage getScript(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_getScript, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> getScriptAsync(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getScriptAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> getScriptAsync(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_getScript, null, options, request);
      }
      public virtual global::UniversalProtocol.stringMessage getScriptByName(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getScriptByName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.stringMessage getScriptByName(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_getScriptByName, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> getScriptByNameAsync(global::UniversalProtocol.stringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getScriptByNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> getScriptByNameAsync(global::UniversalProtocol.stringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_getScriptByName, null, options, request);
      }
      public virtual global::UniversalProtocol.nullMessage sendModules(global::UniversalProtocol.modules request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return sendModules(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.nullMessage sendModules(global::UniversalProtocol.modules request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_sendModules, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> sendModulesAsync(global::UniversalProtocol.modules request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return sendModulesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> sendModulesAsync(global::UniversalProtocol.modules request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_sendModules, null, options, request);
      }
      public virtual global::UniversalProtocol.remoteCommandResponse remoteCommand(global::UniversalProtocol.remoteCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return remoteCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.remoteCommandResponse remoteCommand(global::UniversalProtocol.remoteCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_remoteCommand, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.remoteCommandResponse> remoteCommandAsync(global::UniversalProtocol.remoteCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return remoteCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.remoteCommandResponse> remoteCommandAsync(global::UniversalProtocol.remoteCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_remoteCommand, null, options, request);
      }
      public virtual global::UniversalProtocol.nullMessage setClientPort(global::UniversalProtocol.clientPort request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setClientPort(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.nullMessage setClientPort(global::UniversalProtocol.clientPort request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_setClientPort, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> setClientPortAsync(global::UniversalProtocol.clientPort request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setClientPortAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> setClientPortAsync(global::UniversalProtocol.clientPort request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_setClientPort, null, options, request);
      }
      /// <summary>
      /// A setting is requested with an int32Message key and comes back as a stringMessage. Any
      /// setting that is not a string has to be parsed by the caller.
      /// </summary>
      public virtual global::UniversalProtocol.stringMessage getSetting(global::UniversalProtocol.int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getSetting(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.stringMessage getSetting(global::UniversalProtocol.int32Message request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_getSetting, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> getSettingAsync(global::UniversalProtocol.int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getSettingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.stringMessage> getSettingAsync(global::UniversalProtocol.int32Message request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_getSetting, null, options, request);
      }
      public virtual global::UniversalProtocol.debugResumeResponse breakpointHit(global::UniversalProtocol.breakpointHitRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return breakpointHit(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// With no deadline in options, this blocking call waits for as long as the server takes to
      /// produce the debugResumeResponse.
      /// </summary>
      public virtual global::UniversalProtocol.debugResumeResponse breakpointHit(global::UniversalProtocol.breakpointHitRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_breakpointHit, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.debugResumeResponse> breakpointHitAsync(global::UniversalProtocol.breakpointHitRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return breakpointHitAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.debugResumeResponse> breakpointHitAsync(global::UniversalProtocol.breakpointHitRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_breakpointHit, null, options, request);
      }
      public virtual global::UniversalProtocol.nullMessage setDebugResult(global::UniversalProtocol.debugResult request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setDebugResult(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::UniversalProtocol.nullMessage setDebugResult(global::UniversalProtocol.debugResult request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_setDebugResult, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> setDebugResultAsync(global::UniversalProtocol.debugResult request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setDebugResultAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::UniversalProtocol.nullMessage> setDebugResultAsync(global::UniversalProtocol.debugResult request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_setDebugResult, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it derives a new client from a configuration, for instance
      /// through WithHost. A subclass has to override it again, or the derived client loses the
      /// subclass type.
      /// </summary>
      protected override UniversalServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new UniversalServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(UniversalServiceBase serviceImpl)
    {
      // Every method is registered whether or not the implementation overrides it. Methods that
      // are not overridden still reach the Unimplemented defaults in UniversalServiceBase.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_syncElement, serviceImpl.syncElement)
          .AddMethod(__Method_getCacheItem, serviceImpl.getCacheItem)
          .AddMethod(__Method_setCacheItem, serviceImpl.setCacheItem)
          .AddMethod(__Method_invokeScript, serviceImpl.invokeScript)
          .AddMethod(__Method_getScript, serviceImpl.getScript)
          .AddMethod(__Method_getScriptByName, serviceImpl.getScriptByName)
          .AddMethod(__Method_sendModules, serviceImpl.sendModules)
          .AddMethod(__Method_remoteCommand, serviceImpl.remoteCommand)
          .AddMethod(__Method_setClientPort, serviceImpl.setClientPort)
          .AddMethod(__Method_getSetting, serviceImpl.getSetting)
          .AddMethod(__Method_breakpointHit, serviceImpl.breakpointHit)
          .AddMethod(__Method_setDebugResult, serviceImpl.setDebugResult).Build();
    }

    /// <summary>Register an implementation of a service with an existing grpc.ServiceBinderBase instance.</summary>
    /// <param name="serviceBinder">The service binder instance to bind the service implementation to.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, UniversalServiceBase serviceImpl)
    {
      // A null implementation registers each method with a null handler. This lets a binder
      // collect the full list of Method objects without a live service behind them.
      serviceBinder.AddMethod(__Method_syncElement, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.stringMessage, global::UniversalProtocol.nullMessage>(serviceImpl.syncElement));
      serviceBinder.AddMethod(__Method_getCacheItem, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.stringMessage, global::UniversalProtocol.cacheItem>(serviceImpl.getCacheItem));
      serviceBinder.AddMethod(__Method_setCacheItem, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.cacheItem, global::UniversalProtocol.nullMessage>(serviceImpl.setCacheItem));
      serviceBinder.AddMethod(__Method_invokeScript, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage>(serviceImpl.invokeScript));
      serviceBinder.AddMethod(__Method_getScript, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage>(serviceImpl.getScript));
      serviceBinder.AddMethod(__Method_getScriptByName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.stringMessage, global::UniversalProtocol.stringMessage>(serviceImpl.getScriptByName));
      serviceBinder.AddMethod(__Method_sendModules, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.modules, global::UniversalProtocol.nullMessage>(serviceImpl.sendModules));
      serviceBinder.AddMethod(__Method_remoteCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.remoteCommandRequest, global::UniversalProtocol.remoteCommandResponse>(serviceImpl.remoteCommand));
      serviceBinder.AddMethod(__Method_setClientPort, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.clientPort, global::UniversalProtocol.nullMessage>(serviceImpl.setClientPort));
      serviceBinder.AddMethod(__Method_getSetting, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.int32Message, global::UniversalProtocol.stringMessage>(serviceImpl.getSetting));
      serviceBinder.AddMethod(__Method_breakpointHit, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.breakpointHitRequest, global::UniversalProtocol.debugResumeResponse>(serviceImpl.breakpointHit));
      serviceBinder.AddMethod(__Method_setDebugResult, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::UniversalProtocol.debugResult, global::UniversalProtocol.nullMessage>(serviceImpl.setDebugResult));
    }

  }
}
#endregion
