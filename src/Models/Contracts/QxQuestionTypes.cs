using System.Runtime.Serialization;
using mellevan.web.shared.models.QxForms.QxQuestionTypes;

namespace mellevan.web.shared.contracts.models.QxForms.QxQuestionTypes;

/// <summary>
/// Wraps a sequence of question type models, from the shared form models, as a single response
/// contract.
/// </summary>
[DataContract]
public class QxQuestionTypeResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<QxQuestionTypeModel> QxQuestionTypes { get; set; }
}
