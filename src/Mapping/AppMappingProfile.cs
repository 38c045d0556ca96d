/*
 * Registers AutoMapper maps from data entities to the models the services return, and from
 * incoming request models to the models the services work on. Most maps rely on AutoMapper's
 * convention of matching members by name, so a member renamed on only one side is left at its
 * default (or fails configuration validation, if that is run). A few maps add member rules where
 * the names or shapes differ. The maps take effect once this profile is added to the mapper
 * configuration.
 */
using AutoMapper;
using mellevan.web.shared.contracts.models.Language;
using mellevan.web.shared.contracts.models.Navigation;
using mellevan.web.shared.contracts.models.PermissionGroup;
using mellevan.web.shared.contracts.models.UserSettingProfile;
using mellevan.web.shared.contracts.models.WebUserPermissions;
using mellevan.web.shared.models.AxAssets;
using mellevan.web.shared.models.AxAssets.AxAssetStatuses;
using mellevan.web.shared.models.AxParts;
using mellevan.web.shared.models.CRMContacts;
using mellevan.web.shared.models.DocStores;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.models.Media;
using mellevan.web.shared.models.PartStatuses;
using mellevan.web.shared.models.PermissionAssetGroups;
using mellevan.web.shared.models.PermissionCrmContactGroups;
using mellevan.web.shared.models.PermissionJobGroups;
using mellevan.web.shared.models.PermissionSystemGroups;
using mellevan.web.shared.models.Products;
using mellevan.web.shared.models.QxAudits;
using mellevan.web.shared.models.QxForms;
using mellevan.web.shared.models.QxForms.QxQuestionTypes;
using mellevan.web.shared.models.Settings;
using mellevan.web.shared.models.Vendors;
using mellevan.web.shared.models.WebReport;
using mellevan.web.shared.models.WebUser;
using mellevan.web.shared.models.WebUserPermissions;
using mellevan.web.shared.navigation.models;
using mellevan.web.shared.repository.Models;

namespace mellevan.web.shared.contracts.Mapping;

/// <summary>
/// The project's one AutoMapper profile: a map per pair that a service maps.
/// </summary>
public class AppMappingProfile : Profile
{
    public AppMappingProfile()
    {
        // Each plain map copies members that have the same name on both sides.
        CreateMap<AxAsset, AxAssetModel>();
        CreateMap<AxAssetStatus, AxAssetStatusModel>();
        CreateMap<AxPart, AxPartModel>();
        CreateMap<Contract, ContractModel>();
        CreateMap<CrmContact, CrmContactModel>();
        CreateMap<Customer, CustomerModel>();
        CreateMap<DocStoreCategory, DocStoreCategoryModel>();
        CreateMap<Engineer, EngineerModel>();
        CreateMap<ExpenseType, ExpenseTypeModel>();
        CreateMap<InvoiceLineType, InvoiceLineTypeModel>();
        CreateMap<JobArea, JobAreaModel>();
        CreateMap<JobCategory, JobCategoryModel>();
        CreateMap<JobIssue, JobIssueModel>();
        CreateMap<JobNoteType, JobNoteTypeModel>();
        CreateMap<JobStatus, JobStatusModel>();
        CreateMap<JobType, JobTypeModel>();
        CreateMap<Job, JobModel>();
        CreateMap<Location, LocationModel>();
        CreateMap<MediaItem, MediaModel>();
        CreateMap<MproDef, MproDefModel>();
        CreateMap<PartStatus, PartStatusModel>();
        CreateMap<PermissionAssetGroup, PermissionAssetGroupModel>();
        CreateMap<PermissionCrmContactGroup, PermissionCrmContactGroupModel>();
        CreateMap<PermissionJobGroup, PermissionJobGroupModel>();
        CreateMap<PermissionSystemGroup, PermissionSystemGroupModel>();
        CreateMap<Product, ProductModel>();
        CreateMap<QxAudit, QxAuditModel>();
        // QxAudit has four destination models; the destination type named at each Map call decides
        // which of these maps runs.
        CreateMap<QxAudit, AuditJobModel>();
        CreateMap<QxAudit, AuditAssetModel>();
        CreateMap<QxAudit, AdHocAuditModel>();
        CreateMap<QxForm, QxFormModel>();
        CreateMap<QxQuestionType, QxQuestionTypeModel>();
        CreateMap<Site, SiteModel>();
        CreateMap<SLA, SlaModel>();
        CreateMap<SubLocation, SubLocationModel>();
        CreateMap<TaskCategory, TaskCategoryModel>();
        CreateMap<Team, TeamModel>();
        CreateMap<TimesheetType, TimesheetTypeModel>();
        CreateMap<Vendor, VendorModel>();
        CreateMap<VendorProduct, VendorProductModel>();
        CreateMap<WebReport, WebReportModel>();
        CreateMap<WebUser, WebsiteWebUserModel>();
        // Both types are named ServerApplicationSettingsModel, so each is written with its
        // namespace to tell the shared model from the contract model.
        CreateMap<shared.models.Settings.ServerApplicationSettingsModel, contracts.models.Settings.ServerApplicationSettingsModel>();

        CreateMap<LanguageResource, LanguageModel>();
        CreateMap<NavigationItemModel, NavigationModel>();

        // The group's Roles holds rows, and this rule keeps only each row's Role value, in the
        // same order. Example: a group whose Roles has two rows with Role values A and B maps to a
        // model whose Roles holds A then B.
        CreateMap<PermissionGroup, PermissionGroupGetResponseModel>()
            .ForMember(model => model.Roles, options => options.MapFrom(group => group.Roles.Select(role => role.Role)));
        // Uses the same Roles rule as the map above, so both output models list a group's roles
        // alike.
        CreateMap<PermissionGroup, PermissionGroupAndRolesModel>()
            .ForMember(model => model.Roles, options => options.MapFrom(group => group.Roles.Select(role => role.Role)));

        CreateMap<WebUserPermission, WebUserPermissionModel>();
        // The request's member is the lowercase name, so it is mapped onto Name explicitly; the
        // other members still map by name.
        CreateMap<EditWebUserPermissionRequestModel, WebUserPermissionModel>()
            .ForMember(model => model.Name, options => options.MapFrom(request => request.name));

        // Each user setting profile request maps to the same UserSettingProfileModel and fills
        // only the members whose names match; members a request lacks keep their default.
        CreateMap<AddUserSettingProfileRequestModel, UserSettingProfileModel>();
        CreateMap<GetUserSettingProfileFileContentsRequestModel, UserSettingProfileModel>();
        CreateMap<UpdateUserSettingProfileRequestModel, UserSettingProfileModel>();
        CreateMap<DeleteUserSettingProfileRequestModel, UserSettingProfileModel>();
    }
}
