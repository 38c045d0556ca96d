/*
 * Describes one CRM contact as an id and a name in a serialized contract.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.CRMContacts;

[DataContract]
public class CrmContactModel
{
    [DataMember(Order = 1)] public Guid CrmContactId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}
