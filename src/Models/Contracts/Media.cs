/*
 * Wraps a sequence of media items as the single member of a response contract.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.Media;

namespace mellevan.web.shared.contracts.models.Media;

[DataContract]
public class MediaResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<MediaModel> Media { get; set; }
}
