/*
 * Response contract carrying the part model list as its only member.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.AxParts;

[DataContract]
public class AxPartResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<shared.models.AxParts.AxPartModel> AxParts { get; set; }
}
