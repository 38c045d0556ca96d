/*
 * Wraps a sequence of MproDefModel items, from the shared job models, as one response contract.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.MproDefs;

[DataContract]
public class MproDefResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<MproDefModel> MproDefs { get; set; }
}
