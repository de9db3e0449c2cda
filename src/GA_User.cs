/*
 * Builds a 'NewUser' analytics event from optional profile, device and install-attribution values
 * and hands it to GA_Queue. The three public NewUser overloads all funnel into CreateNewUser,
 * passing null for every value they do not accept. CreateNewUser adds a Hashtable entry only for
 * values that are actually set, using keys looked up in GA_ServerFieldTypes.Fields. If nothing was
 * set, the event is dropped with a warning instead of being queued.
 */
using System.Collections;

/// <summary>
/// Class for New User Event 
/// 
/// version 2.0
/// </summary>
public class GA_User
{    
    /// <summary>
    /// Unknown adds no gender field to the event, so it is treated the same as leaving gender out.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,        
        Male = 1,
        Female = 2
    };    
    /// <summary>
    /// Store a new 'NewUser' event 
    /// </summary>   
    public void NewUser(Gender gender, int? birth_year, int? friend_count)
    {
        // Every device, install and Facebook value is null here, so only gender, birth year and
        // friend count can reach the event.
        CreateNewUser(gender, birth_year, friend_count,
            null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null);
    }

    /// <summary>
    /// Store a new 'NewUser' event, setting the user install platform
    /// </summary>    
    public void NewUser(Gender gender, int? birth_year, int? friend_count,
        string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string android_adID)
    {
        // The install-attribution values and facebookID are left null, while android_adID is still
        // passed through as the last argument.
        CreateNewUser(gender, birth_year, friend_count,
            ios_id, android_id, platform, device, os, osVersion, sdk, null, null,
            null, null, null, null, null, android_adID);
    }

    /// <summary>
    /// Store a new 'NewUser' event, setting the user install platform
    /// </summary>    
    public void NewUser(Gender gender, int? birth_year, int? friend_count,
        string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk,
        string installPublisher, string installSite, string installCampaign, string installAdgroup,
        string installAd, string installKeyword, string facebookID, string android_adID)
    {
        CreateNewUser(gender, birth_year, friend_count,
            ios_id, android_id, platform, device, os, osVersion, sdk,
            installPublisher, installSite, installCampaign, installAdgroup,
            installAd, installKeyword, facebookID, android_adID);        
    }

    /// <summary>
    /// Each field is added only when its value is present, so the event carries a variable set of
    /// keys; an empty string is still sent, because only null is skipped.
    /// </summary>
    private void CreateNewUser(Gender gender, int? birth_year, int? friend_count,
        string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk,
        string installPublisher, string installSite, string installCampaign, string installAdgroup,
        string installAd, string installKeyword, string facebookID, string android_adID)
    {       
        Hashtable fields = new Hashtable();

        // Gender is stored as the char 'M' or 'F', not as a string.
        if (gender == Gender.Male)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
        else if (gender == Gender.Female)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');

        // A birth year of 0 counts as unset, the same as null; for example, 1990 is stored as the
        // string "1990".
        if (birth_year.HasValue && birth_year.Value != 0)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());

        // Unlike birth year, a friend count of 0 is still sent, as "0".
        if (friend_count.HasValue)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());

        if (ios_id != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);

        if (android_id != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);

        if (platform != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);

        if (device != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);

        if (os != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);

        if (osVersion != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);

        if (sdk != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);

        if (installPublisher != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);

        if (installSite != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);

        if (installCampaign != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);

        if (installAdgroup != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);

        if (installAd != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);

        if (installKeyword != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);

        if (facebookID != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.FacebookID], facebookID);

        if (android_adID != null)
            fields.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.AndroidAdID], android_adID);
        // For example, NewUser(Gender.Unknown, null, null) reaches this point with zero fields,
        // and nothing is queued.
        if (fields.Count == 0)
        {
            GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");

            return;
        }

        // The queue only ever receives NewUser events that carry at least one field.
        GA_Queue.AddItem(fields, GA_Submit.CategoryType.GA_User, false);
    }    
}
