/*
 * Response contract carrying the expense type model list as its only member.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.ExpenseTypes;

[DataContract]
public class ExpenseTypeResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<ExpenseTypeModel> ExpenseTypes { get; set; }
}
