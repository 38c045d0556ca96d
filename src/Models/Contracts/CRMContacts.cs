/*
 * Response contract carrying the CRM contact model list as its only member.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.CRMContacts;

[DataContract]
public class CrmContactResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<shared.models.CRMContacts.CrmContactModel> CrmContacts { get; set; }
}
