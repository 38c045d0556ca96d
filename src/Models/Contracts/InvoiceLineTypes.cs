/*
 * Response contract carrying the invoice line type model list as its only member.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.InvoiceLineTypes;

[DataContract]
public class InvoiceLineTypeResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<InvoiceLineTypeModel> InvoiceLineTypes { get; set; }
}
