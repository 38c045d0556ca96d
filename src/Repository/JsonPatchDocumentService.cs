/*
 * Turns a JobPatchOperationModel into a JsonPatchDocument<Job> and applies it to a job in place.
 * Each operation keeps its op and path. Its text value is converted to the type of the Job
 * property the path names, using that type's TypeDescriptor converter and the given culture. For a
 * decimal property, "1,5" reads as 1.5 in a culture whose decimal separator is a comma.
 */
using System.ComponentModel;
using System.Globalization;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.AspNetCore.JsonPatch.Operations;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Services.Interfaces;

namespace mellevan.web.shared.repository.Services;

/// <summary>
/// Builds a job's JSON patch document from its operations, reading each text value as the type of
/// the job property it sets, in the culture given.
/// </summary>
public class JsonPatchDocumentService : IJsonPatchDocumentService
{
    public JsonPatchDocument<Job> CreateJobPatchDocument(JobPatchOperationModel jobPatchOperationModel, CultureInfo cultureInfo)
    {
        var document = new JsonPatchDocument<Job>();
        foreach (var operation in jobPatchOperationModel.Operations)
        {
            document.Operations.Add(new Operation<Job>(operation.Op, operation.Path, null, ReadValue(operation, cultureInfo)));
        }

        return document;
    }

    public Job ApplyJobPatch(Job job, JobPatchOperationModel jobPatchOperationModel, CultureInfo cultureInfo)
    {
        // Every value is converted while the document is built, so text the converter cannot read
        // fails before ApplyTo changes the job. The returned job is the same instance that was
        // passed in.
        CreateJobPatchDocument(jobPatchOperationModel, cultureInfo).ApplyTo(job);
        return job;
    }

    private static object ReadValue(PatchOperationModel operation, CultureInfo cultureInfo)
    {
        // Leading slashes are trimmed and the name is matched without regard to case, so
        // "/startDate" finds StartDate. A nested path such as "/a/b" matches no property.
        var property = typeof(Job).GetProperty(operation.Path.TrimStart('/'), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
        if (property == null || operation.Value == null)
        {
            // An unknown property or a null value is passed through unconverted.
            return operation.Value;
        }

        return TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString(null, cultureInfo, operation.Value);
    }
}
