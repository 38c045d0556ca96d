/*
 * Describes one document store category as an id and a name in a serialized contract.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.DocStores;

[DataContract]
public class DocStoreCategoryModel
{
    [DataMember(Order = 1)] public Guid DocStoreCategoryId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}
