/*
 * Defines the JSON shapes exchanged with the Zendesk API, using Newtonsoft.Json's JsonProperty
 * attributes to map PascalCase properties onto the API's snake_case field names.
 * ZendeskOrganization, ZendeskTicket and ZendeskUser mirror the API's full objects. The Request
 * classes hold the smaller sets of fields to be written. ZendeskInfo carries no JSON attributes
 * and gathers an organization with its users, tickets, tags and a category field ID into one
 * container. The container and request constructors create empty collections, so callers can add
 * items at once and serialized requests carry empty arrays rather than null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.Data;

namespace Valvilio.DNN.Modules.BillingMgr
{
    /// <summary>
    /// Only the collections are created up front; Organization starts null and CategoryFieldID at 0
    /// until a caller sets them.
    /// </summary>
    public class ZendeskInfo
    {
        public ZendeskInfo()
        {
            Users = new List<ZendeskUser>();
            Tickets = new List<ZendeskTicket>();
            // A HashSet, so adding the same tag twice keeps one copy: adding "billing" then
            // "billing" leaves Count at 1.
            TicketsTags = new HashSet<string>();
        }

        public ZendeskOrganization Organization { get; set; }
        public ICollection<ZendeskUser> Users { get; set; }
        public ICollection<ZendeskTicket> Tickets { get; set; }
        public HashSet<string> TicketsTags { get; set; }
        public long CategoryFieldID { get; set; }
    }

    /// <summary>
    /// IDs that may be empty in the JSON are typed long?. The non-nullable DateTime and bool
    /// members stay at their defaults when absent from the JSON, but an explicit JSON null for them
    /// makes Newtonsoft throw.
    /// </summary>
    public sealed class ZendeskOrganization
    {
        [JsonProperty("id")]
        public long ID { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("external_id")]
        public string ExternalID { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("updated_at")]
        public DateTime UpdatedAt { get; set; }
        [JsonProperty("domain_names")]
        public IList<string> DomainNames { get; set; }
        [JsonProperty("details")]
        public string Details { get; set; }
        [JsonProperty("notes")]
        public string Notes { get; set; }
        [JsonProperty("group_id")]
        public long? GroupID { get; set; }
        [JsonProperty("shared_tickets")]
        public bool SharedTickets { get; set; }
        [JsonProperty("shared_comments")]
        public bool SharedComments { get; set; }
        [JsonProperty("tags")]
        public IList<string> Tags { get; set; }
        /// <summary>
        /// Typed as object, so Newtonsoft fills it with a JToken tree (a JObject for a JSON object)
        /// whose keys must be read by name.
        /// </summary>
        [JsonProperty("organization_fields")]
        public object OrganizationFields { get; set; }
    }

    /// <summary>
    /// List members stay null when the JSON omits them, since this class, unlike the request types,
    /// has no constructor that creates them.
    /// </summary>
    public sealed class ZendeskTicket
    {
        [JsonProperty("id")]
        public long ID { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("external_id")]
        public string ExternalID { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }
        [JsonProperty("raw_subject")]
        public string RawSubject { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("priority")]
        public string Priority { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("recipient")]
        public string Recipient { get; set; }

        [JsonProperty("requester_id")]
        public long? RequesterID { get; set; }
        [JsonProperty("submitter_id")]
        public long? SubmitterID { get; set; }
        [JsonProperty("assignee_id")]
        public long? AssigneeID { get; set; }
        [JsonProperty("organization_id")]
        public long? OrganizationID { get; set; }
        [JsonProperty("group_id")]
        public long? GroupID { get; set; }
        [JsonProperty("collaborator_ids")]
        public IList<long> CollaboratorIDs { get; set; }
        [JsonProperty("forum_topic_id")]
        public long? ForumTopicID { get; set; }
        [JsonProperty("problem_id")]
        public long? ProblemID { get; set; }
        [JsonProperty("has_incidents")]
        public bool HasIncidents { get; set; }

        /// <summary>
        /// DueAt is nullable, unlike CreatedAt and UpdatedAt, so a null due_at deserializes without
        /// error.
        /// </summary>
        [JsonProperty("due_at")]
        public DateTime? DueAt { get; set; }
        [JsonProperty("tags")]
        public IList<string> Tags { get; set; }
        /// <summary>
        /// Via, SatisfactionRating and each CustomFields element are typed as object, so they
        /// arrive as untyped JSON tokens.
        /// </summary>
        [JsonProperty("via")]
        public object Via { get; set; }
        [JsonProperty("custom_fields")]
        public IList<object> CustomFields { get; set; }
        [JsonProperty("satisfaction_rating")]
        public object SatisfactionRating { get; set; }
        [JsonProperty("sharing_agreement_ids")]
        public IList<long> SharingAgreementIDs { get; set; }
        [JsonProperty("followup_ids")]
        public IList<long> FollowupIDs { get; set; }
        [JsonProperty("ticket_form_id")]
        public long? TicketFormID { get; set; }
        [JsonProperty("brand_id")]
        public long? BrandID { get; set; }
        [JsonProperty("allow_channelback")]
        public bool AllowChannelback { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("updated_at")]
        public DateTime UpdatedAt { get; set; }
    }

    /// <summary>
    /// Follows the ticket's pattern: nullable IDs and last-login time, and non-nullable flags that
    /// read false when missing from the JSON.
    /// </summary>
    public sealed class ZendeskUser
    {
        [JsonProperty("id")]
        public long ID { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("external_id")]
        public string ExternalID { get; set; }
        [JsonProperty("alias")]
        public string Alias { get; set; }
        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("updated_at")]
        public DateTime UpdatedAt { get; set; }
        [JsonProperty("active")]
        public bool Active { get; set; }
        [JsonProperty("verified")]
        public bool Verified { get; set; }
        [JsonProperty("shared")]
        public bool Shared { get; set; }
        [JsonProperty("shared_agent")]
        public bool SharedAgent { get; set; }
        [JsonProperty("locale")]
        public string Locale { get; set; }
        [JsonProperty("locale_id")]
        public long? LocalID { get; set; }
        [JsonProperty("time_zone")]
        public string TimeZone { get; set; }
        [JsonProperty("last_login_at")]
        public DateTime? LastLoginAt { get; set; }
        [JsonProperty("two_factor_auth_enabled")]
        public bool TwoFactorAuthEnabled { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("signature")]
        public string Signature { get; set; }
        [JsonProperty("details")]
        public string Details { get; set; }
        [JsonProperty("notes")]
        public string Notes { get; set; }
        [JsonProperty("organization_id")]
        public long? OrganizationID { get; set; }
        [JsonProperty("role")]
        public string Role { get; set; }
        [JsonProperty("custom_role_id")]
        public long? CustomRoleID { get; set; }
        [JsonProperty("moderator")]
        public bool Moderator { get; set; }
        [JsonProperty("ticket_restriction")]
        public string TicketRestriction { get; set; }
        [JsonProperty("only_private_comments")]
        public string OnlyPrivateComments { get; set; }
        [JsonProperty("tags")]
        public IList<string> Tags { get; set; }
        [JsonProperty("suspended")]
        public bool Suspended { get; set; }
        [JsonProperty("restricted_agent")]
        public bool RestrictedAgent { get; set; }
        [JsonProperty("photo")]
        public object Photo { get; set; }
        [JsonProperty("custom_fields")]
        public IList<object> CustomFields { get; set; }
    }

    /// <summary>
    /// The constructor fills Tags and CustomFields with empty lists, so they serialize as [] unless
    /// replaced. The bool flags serialize as false when never set.
    /// </summary>
    public sealed class ZendeskUserRequest
    {
        public ZendeskUserRequest()
        {
            Tags = new List<string>();
            CustomFields = new List<object>();
        }

        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("external_id")]
        public string ExternalID { get; set; }
        [JsonProperty("active")]
        public bool Active { get; set; }
        [JsonProperty("verified")]
        public bool Verified { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("tags")]
        public IList<string> Tags { get; set; }
        [JsonProperty("suspended")]
        public bool Suspended { get; set; }
        [JsonProperty("custom_fields")]
        public IList<object> CustomFields { get; set; }
    }

    /// <summary>
    /// Five list members start empty and so serialize as []. The nullable IDs, the strings and
    /// DueAt serialize as null unless set, since the attributes give no null-handling option.
    /// </summary>
    public sealed class ZendeskTicketRequest
    {
        public ZendeskTicketRequest()
        {
            CollaboratorIDs = new List<long>();
            Collaborators = new List<long>();
            Tags = new List<string>();
            CustomFields = new List<object>();
            SharingAgreementIDs = new List<long>();
        }

        [JsonProperty("subject")]
        public string Subject { get; set; }
        /// <summary>
        /// Nested comment object, written as a JSON object under "comment"; null unless a caller
        /// sets one.
        /// </summary>
        [JsonProperty("comment")]
        public ZendeskCommentRequest Comment { get; set; }
        [JsonProperty("requester_id")]
        public long? RequesterID { get; set; }
        [JsonProperty("submitter_id")]
        public long? SubmitterID { get; set; }
        [JsonProperty("assignee_id")]
        public long? AssigneeID { get; set; }
        [JsonProperty("group_id")]
        public long? GroupID { get; set; }
        [JsonProperty("collaborator_ids")]
        public IList<long> CollaboratorIDs { get; set; }
        [JsonProperty("collaborators")]
        public IList<long> Collaborators { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("priority")]
        public string Priority { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("tags")]
        public IList<string> Tags { get; set; }
        [JsonProperty("external_id")]
        public string ExternalID { get; set; }
        [JsonProperty("forum_topic_id")]
        public long? ForumTopicID { get; set; }
        [JsonProperty("problem_id")]
        public long? ProblemID { get; set; }
        /// <summary>
        /// When set, DueAt is written in Newtonsoft's default ISO 8601 date format.
        /// </summary>
        [JsonProperty("due_at")]
        public DateTime? DueAt { get; set; }
        [JsonProperty("ticket_form_id")]
        public long? TicketFormID { get; set; }
        [JsonProperty("custom_fields")]
        public IList<object> CustomFields { get; set; }
        [JsonProperty("via_followup_source_id")]
        public object ViaFollowupSourceID { get; set; }
        [JsonProperty("sharing_agreement_ids")]
        public IList<long> SharingAgreementIDs { get; set; }
    }

    /// <summary>
    /// Carries a new status plus an optional comment.
    /// </summary>
    public sealed class ZendeskStatusRequest
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        /// <summary>
        /// Has no JsonProperty attribute, so it is written under the member name Comment unless the
        /// serializer's settings rename it.
        /// </summary>
        public ZendeskCommentRequest Comment { get; set; }
    }

    /// <summary>
    /// Public is a plain bool, so a comment whose Public was never set is sent with "public":
    /// false.
    /// </summary>
    public sealed class ZendeskCommentRequest
    {
        [JsonProperty("body")]
        public string Body { get; set; }
        [JsonProperty("public")]
        public bool Public { get; set; }
    }
}
