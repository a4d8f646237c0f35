// Stand-in for WCF's server runtime (a service host is not run here): the attribute ApartmentFeeService carries,
// holding its setting for a host that reads it.
namespace System.ServiceModel
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceBehaviorAttribute : Attribute
    {
        /// <summary>Whether a fault sent to the client carries the exception's details.</summary>
        public bool IncludeExceptionDetailInFaults { get; set; }
    }
}
