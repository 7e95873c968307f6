/*
 * Builds a client channel of contract T over net.tcp without security, after swapping each
 * operation's serializer behavior for one that always hands the operation's known types to the
 * serializer. The stub server applies the same swap to its endpoint, so both ends serialize alike.
 */
namespace KactusDiscovery {

    public class ServiceWrapper<T> {

        public T Channel { get; }

        public ServiceWrapper(string servidor, string servicio) {
            System.ServiceModel.ChannelFactory<T> factory = new System.ServiceModel.ChannelFactory<T>(
                new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None),
                new System.ServiceModel.EndpointAddress("net.tcp://" + servidor + "/" + servicio));
            // Must come before CreateChannel, which opens the factory; behaviors changed after
            // that are not applied.
            KnownTypesOperationBehavior.Aplicar(factory.Endpoint);
            this.Channel = factory.CreateChannel();
        }
    }

    // Mono's WCF hands an operation's KnownTypes to its serializer only for async operations; this gives them to every operation.
    public class KnownTypesOperationBehavior : System.ServiceModel.Description.DataContractSerializerOperationBehavior {

        private System.ServiceModel.Description.OperationDescription operation;

        public KnownTypesOperationBehavior(System.ServiceModel.Description.OperationDescription operation) : base(operation) {
            this.operation = operation;
        }

        public override System.Runtime.Serialization.XmlObjectSerializer CreateSerializer(System.Type type, string name, string ns, System.Collections.Generic.IList<System.Type> knownTypes) {
            // The knownTypes argument is ignored in favor of the operation's own list.
            return base.CreateSerializer(type, name, ns, this.operation.KnownTypes);
        }

        public static void Aplicar(System.ServiceModel.Description.ServiceEndpoint endpoint) {
            foreach (System.ServiceModel.Description.OperationDescription operation in endpoint.Contract.Operations) {
                // The default behavior is removed first; otherwise it would stay in the collection
                // beside the new one.
                operation.Behaviors.Remove<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                operation.Behaviors.Add(new KnownTypesOperationBehavior(operation));
            }
        }
    }
}
