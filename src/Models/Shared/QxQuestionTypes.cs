/*
 * Serializable Qx question type, carrying an id and a name in a fixed member order.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.QxForms.QxQuestionTypes;

[DataContract]
public class QxQuestionTypeModel
{
    [DataMember(Order = 1)] public Guid QxQuestionTypeId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}
