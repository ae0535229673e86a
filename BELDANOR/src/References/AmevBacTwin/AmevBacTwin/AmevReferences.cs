using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BELDANOR.Sql;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BELDANOR.References.AmevBacTwin.AmevBacTwin;

/// <summary>
/// The AMEV BACtwin object references (one class per object sheet of the AMEV workbook: Templates,
/// AI, AO_AV, BI, BO_BV, CAL, DEV, EE, LP, MI, MO_MV, NC, SCH, SV, TL, and XXX for the template
/// export that holds every property). Every property is text, as AmevHelper reads and writes it
/// from the cells. One reference is one row of the "amev" table: X00 the sheet (ObjectType), X01
/// the number, X02 the uid, X03 the name, X04 all Object* properties as a JSON object.
/// </summary>
public abstract class AmevReferenceBase : AmevReference
{
    protected AmevReferenceBase(string objectType)
    {
        ObjectType = objectType;
    }

    [Category("Object")]
    public string ObjectType { get; set; } = "";
    [Category("Object")]
    public string ObjectNumber { get; set; } = "";
    [Category("Object")]
    public string ObjectUid { get; set; } = "";
    [Category("Object")]
    public string ObjectTemplate { get; set; } = "";
    [Category("Object")]
    public string ObjectComment { get; set; } = "";
    [Category("Object")]
    public string ObjectName { get; set; } = "";
    [Category("Object")]
    public string ObjectDescription { get; set; } = "";
    [Category("Object")]
    public string ObjectApplication { get; set; } = "";

    private System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> ObjectProperties()
    {
        return GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.Name.StartsWith("Object"));
    }

    public SqlItem10 GetSql()
    {
        JObject json = new JObject();
        foreach (var property in ObjectProperties())
        {
            json[property.Name] = (string)property.GetValue(this) ?? "";
        }
        return new SqlItem10
        {
            X00 = ObjectType,
            X01 = ObjectNumber,
            X02 = ObjectUid,
            X03 = ObjectName,
            X04 = json.ToString(Formatting.None)
        };
    }

    /// <summary>
    /// Reads a row written by GetSql; properties missing from the JSON keep their value.
    /// </summary>
    protected void InputSql(SqlItem10 sql)
    {
        JObject json = string.IsNullOrWhiteSpace(sql.X04) ? new JObject() : JObject.Parse(sql.X04);
        foreach (var property in ObjectProperties())
        {
            if (json[property.Name] != null)
            {
                property.SetValue(this, json[property.Name].ToString());
            }
        }
    }
}

public class AmevTemplateReference : AmevReferenceBase
{
    public AmevTemplateReference() : base("Templates") { }

    public AmevTemplateReference(SqlItem10 sql) : base("Templates") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectFunction { get; set; } = "";
    [Category("Properties")]
    public string ObjectLinks { get; set; } = "";
    [Category("Properties")]
    public string ObjectTrade { get; set; } = "";
}

public class AmevAiReference : AmevReferenceBase
{
    public AmevAiReference() : base("AI") { }

    public AmevAiReference(SqlItem10 sql) : base("AI") { InputSql(sql); }

    [Category("Bacs")]
    public string ObjectBacs_1_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectCOVIncrement { get; set; } = "";
    [Category("Properties")]
    public string ObjectDeadband { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectHighLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectLimitEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectLowLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaxPresValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectMinPresValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectResolution { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
    [Category("Properties")]
    public string ObjectUnits { get; set; } = "";
}

public class AmevAoAvReference : AmevReferenceBase
{
    public AmevAoAvReference() : base("AO_AV") { }

    public AmevAoAvReference(SqlItem10 sql) : base("AO_AV") { InputSql(sql); }

    [Category("Bacs")]
    public string ObjectBacs_1_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_2 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectCOVIncrement { get; set; } = "";
    [Category("Properties")]
    public string ObjectCurrentCommandPriority { get; set; } = "";
    [Category("Properties")]
    public string ObjectDeadband { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectHighLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectLimitEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectLowLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaxPresValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectMinPresValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectRelinquishDefault { get; set; } = "";
    [Category("Properties")]
    public string ObjectResolution { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
    [Category("Properties")]
    public string ObjectUnits { get; set; } = "";
}

public class AmevBiReference : AmevReferenceBase
{
    public AmevBiReference() : base("BI") { }

    public AmevBiReference(SqlItem10 sql) : base("BI") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectActiveText { get; set; } = "";
    [Category("Properties")]
    public string ObjectAlarmValue { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_1_2 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectChangeOfStateCount { get; set; } = "";
    [Category("Properties")]
    public string ObjectElapsedActiveTime { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectInactiveText { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectPolarity { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
}

public class AmevBoBvReference : AmevReferenceBase
{
    public AmevBoBvReference() : base("BO_BV") { }

    public AmevBoBvReference(SqlItem10 sql) : base("BO_BV") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectActiveText { get; set; } = "";
    [Category("Properties")]
    public string ObjectAlarmValue { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_1_4 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_2_2 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_4 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectChangeOfStateCount { get; set; } = "";
    [Category("Properties")]
    public string ObjectCurrentCommandPriority { get; set; } = "";
    [Category("Properties")]
    public string ObjectElapsedActiveTime { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectFeedbackValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectInactiveText { get; set; } = "";
    [Category("Properties")]
    public string ObjectMininumOffTime { get; set; } = "";
    [Category("Properties")]
    public string ObjectMininumOnTime { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectPolarity { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectRelinquishDefault { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
}

public class AmevCalReference : AmevReferenceBase
{
    public AmevCalReference() : base("CAL") { }

    public AmevCalReference(SqlItem10 sql) : base("CAL") { InputSql(sql); }

    [Category("Bacs")]
    public string ObjectBacs_1_3_2 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectDateList { get; set; } = "";
}

public class AmevDevReference : AmevReferenceBase
{
    public AmevDevReference() : base("DEV") { }

    public AmevDevReference(SqlItem10 sql) : base("DEV") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectAlignIntervals { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_3_5 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Remarks { get; set; } = "";
    [Category("Properties")]
    public string ObjectIntervalOffset { get; set; } = "";
    [Category("Properties")]
    public string ObjectLocalDate { get; set; } = "";
    [Category("Properties")]
    public string ObjectLocalTime { get; set; } = "";
    [Category("Properties")]
    public string ObjectLocation { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaxInfoFrames { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaxMaster { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolObjectTypesSupported { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolRevision { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolServicesSupported { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolVersion { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeSynchronizationInterval { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeSynchronizationRecipients { get; set; } = "";
    [Category("Properties")]
    public string ObjectUTCOffset { get; set; } = "";
    [Category("Properties")]
    public string ObjectUTCTimeSynchronizationRecipients { get; set; } = "";
}

public class AmevEeReference : AmevReferenceBase
{
    public AmevEeReference() : base("EE") { }

    public AmevEeReference(SqlItem10 sql) : base("EE") { InputSql(sql); }

    [Category("Bacs")]
    public string ObjectBacs_1_3_5 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_4 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Remarks { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventParameters { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventType { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectPropertyReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
}

public class AmevLpReference : AmevReferenceBase
{
    public AmevLpReference() : base("LP") { }

    public AmevLpReference(SqlItem10 sql) : base("LP") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectAction { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_3_5 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Remarks { get; set; } = "";
    [Category("Properties")]
    public string ObjectCOVIncrement { get; set; } = "";
    [Category("Properties")]
    public string ObjectControlledVariableReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectControlledVariableUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectDeadband { get; set; } = "";
    [Category("Properties")]
    public string ObjectDerivativeConstant { get; set; } = "";
    [Category("Properties")]
    public string ObjectDerivativeConstantUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectErrorLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectIntegralConstant { get; set; } = "";
    [Category("Properties")]
    public string ObjectIntegralConstantUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectLowDiffLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectManipulatedVariableReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaximumOutput { get; set; } = "";
    [Category("Properties")]
    public string ObjectMinimumOutput { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutputUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectPriorityForWriting { get; set; } = "";
    [Category("Properties")]
    public string ObjectProportionalConstant { get; set; } = "";
    [Category("Properties")]
    public string ObjectProportionalConstantUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectSetpointReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
}

public class AmevMiReference : AmevReferenceBase
{
    public AmevMiReference() : base("MI") { }

    public AmevMiReference(SqlItem10 sql) : base("MI") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectAlarmValues { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_1_2 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectFaultValues { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectNumberOfStates { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectStateText { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
}

public class AmevMoMvReference : AmevReferenceBase
{
    public AmevMoMvReference() : base("MO_MV") { }

    public AmevMoMvReference(SqlItem10 sql) : base("MO_MV") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectAlarmValues { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_1_2 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_1_2_2 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_2_2_4 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectCurrentCommandPriority { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectFaultValues { get; set; } = "";
    [Category("Properties")]
    public string ObjectFeedbackValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectNumberOfStates { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectRelinquishDefault { get; set; } = "";
    [Category("Properties")]
    public string ObjectStateText { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
}

public class AmevNcReference : AmevReferenceBase
{
    public AmevNcReference() : base("NC") { }

    public AmevNcReference(SqlItem10 sql) : base("NC") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectAckRequired { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectIdentifier { get; set; } = "";
    [Category("Properties")]
    public string ObjectPriority { get; set; } = "";
    [Category("Properties")]
    public string ObjectRecipientList { get; set; } = "";
}

public class AmevSchReference : AmevReferenceBase
{
    public AmevSchReference() : base("SCH") { }

    public AmevSchReference(SqlItem10 sql) : base("SCH") { InputSql(sql); }

    [Category("Bacs")]
    public string ObjectBacs_1_3_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Properties")]
    public string ObjectEffectivePeriod { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTexts { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectExceptionSchedule { get; set; } = "";
    [Category("Properties")]
    public string ObjectListOfObjectPropertyReferences { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutOfService { get; set; } = "";
    [Category("Properties")]
    public string ObjectPriorityForWriting { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliabilityEvaluationInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectScheduleDefault { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectWeeklySchedule { get; set; } = "";
}

public class AmevSvReference : AmevReferenceBase
{
    public AmevSvReference() : base("SV") { }

    public AmevSvReference(SqlItem10 sql) : base("SV") { InputSql(sql); }

    [Category("Bacs")]
    public string ObjectBacs_1_3_5 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Entries { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Remarks { get; set; } = "";
    [Category("Properties")]
    public string ObjectNodeSubtype { get; set; } = "";
    [Category("Properties")]
    public string ObjectNodeType { get; set; } = "";
    [Category("Properties")]
    public string ObjectSubordinateList { get; set; } = "";
}

public class AmevTlReference : AmevReferenceBase
{
    public AmevTlReference() : base("TL") { }

    public AmevTlReference(SqlItem10 sql) : base("TL") { InputSql(sql); }

    [Category("Bacs")]
    public string ObjectBacs_1_3_4 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_1 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_3_1_3 { get; set; } = "";
    [Category("Bacs")]
    public string ObjectBacs_Remarks { get; set; } = "";
    [Category("Properties")]
    public string ObjectBufferSize { get; set; } = "";
    [Category("Properties")]
    public string ObjectCOVResubscriptionInterval { get; set; } = "";
    [Category("Properties")]
    public string ObjectClientCOVIncrement { get; set; } = "";
    [Category("Properties")]
    public string ObjectEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventState { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventTimeStamps { get; set; } = "";
    [Category("Properties")]
    public string ObjectLogDeviceObjectProperty { get; set; } = "";
    [Category("Properties")]
    public string ObjectLogInterval { get; set; } = "";
    [Category("Properties")]
    public string ObjectLoggingType { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationThreshold { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectReliability { get; set; } = "";
    [Category("Properties")]
    public string ObjectStatusFlags { get; set; } = "";
    [Category("Properties")]
    public string ObjectStopWhenFull { get; set; } = "";
    [Category("Properties")]
    public string ObjectTrigger { get; set; } = "";
}

public class AmevXxReference : AmevReferenceBase
{
    public AmevXxReference() : base("XXX") { }

    public AmevXxReference(SqlItem10 sql) : base("XXX") { InputSql(sql); }

    [Category("Properties")]
    public string ObjectAckRequired { get; set; } = "";
    [Category("Properties")]
    public string ObjectAction { get; set; } = "";
    [Category("Properties")]
    public string ObjectActiveText { get; set; } = "";
    [Category("Properties")]
    public string ObjectAlarmValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectAlarmValues { get; set; } = "";
    [Category("Properties")]
    public string ObjectAlignIntervals { get; set; } = "";
    [Category("Properties")]
    public string ObjectBufferSize { get; set; } = "";
    [Category("Properties")]
    public string ObjectCOVIncrement { get; set; } = "";
    [Category("Properties")]
    public string ObjectCOVResubscriptionInterval { get; set; } = "";
    [Category("Properties")]
    public string ObjectClientCOVIncrement { get; set; } = "";
    [Category("Properties")]
    public string ObjectControlledVariableReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectControlledVariableUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectDateList { get; set; } = "";
    [Category("Properties")]
    public string ObjectDeadband { get; set; } = "";
    [Category("Properties")]
    public string ObjectDerivativeConstant { get; set; } = "";
    [Category("Properties")]
    public string ObjectDerivativeConstantUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectEffectivePeriod { get; set; } = "";
    [Category("Properties")]
    public string ObjectEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibit { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventAlgorithmInhibitRef { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventDetectionEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventMessageTextsConfig { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventParameters { get; set; } = "";
    [Category("Properties")]
    public string ObjectEventType { get; set; } = "";
    [Category("Properties")]
    public string ObjectExceptionSchedule { get; set; } = "";
    [Category("Properties")]
    public string ObjectFaultValues { get; set; } = "";
    [Category("Properties")]
    public string ObjectFeedbackValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectHighLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectIdentifier { get; set; } = "";
    [Category("Properties")]
    public string ObjectInactiveText { get; set; } = "";
    [Category("Properties")]
    public string ObjectIntegralConstant { get; set; } = "";
    [Category("Properties")]
    public string ObjectIntegralConstantUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectIntervalOffset { get; set; } = "";
    [Category("Properties")]
    public string ObjectLimitEnable { get; set; } = "";
    [Category("Properties")]
    public string ObjectListOfObjectPropertyReferences { get; set; } = "";
    [Category("Properties")]
    public string ObjectLocation { get; set; } = "";
    [Category("Properties")]
    public string ObjectLogDeviceObjectProperty { get; set; } = "";
    [Category("Properties")]
    public string ObjectLogInterval { get; set; } = "";
    [Category("Properties")]
    public string ObjectLoggingType { get; set; } = "";
    [Category("Properties")]
    public string ObjectLowLimit { get; set; } = "";
    [Category("Properties")]
    public string ObjectManipulatedVariableReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaxInfoFrames { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaxMaster { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaxPresValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectMaximumOutput { get; set; } = "";
    [Category("Properties")]
    public string ObjectMinPresValue { get; set; } = "";
    [Category("Properties")]
    public string ObjectMinimumOutput { get; set; } = "";
    [Category("Properties")]
    public string ObjectMininumOffTime { get; set; } = "";
    [Category("Properties")]
    public string ObjectMininumOnTime { get; set; } = "";
    [Category("Properties")]
    public string ObjectNodeSubtype { get; set; } = "";
    [Category("Properties")]
    public string ObjectNodeType { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationClass { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotificationThreshold { get; set; } = "";
    [Category("Properties")]
    public string ObjectNotifyType { get; set; } = "";
    [Category("Properties")]
    public string ObjectNumberOfStates { get; set; } = "";
    [Category("Properties")]
    public string ObjectOutputUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectPolarity { get; set; } = "";
    [Category("Properties")]
    public string ObjectPriority { get; set; } = "";
    [Category("Properties")]
    public string ObjectPriorityForWriting { get; set; } = "";
    [Category("Properties")]
    public string ObjectPropertyReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectProportionalConstant { get; set; } = "";
    [Category("Properties")]
    public string ObjectProportionalConstantUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolObjectTypesSupported { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolRevision { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolServicesSupported { get; set; } = "";
    [Category("Properties")]
    public string ObjectProtocolVersion { get; set; } = "";
    [Category("Properties")]
    public string ObjectRecipientList { get; set; } = "";
    [Category("Properties")]
    public string ObjectRelinquishDefault { get; set; } = "";
    [Category("Properties")]
    public string ObjectResolution { get; set; } = "";
    [Category("Properties")]
    public string ObjectScheduleDefault { get; set; } = "";
    [Category("Properties")]
    public string ObjectSetpointReference { get; set; } = "";
    [Category("Properties")]
    public string ObjectStateText { get; set; } = "";
    [Category("Properties")]
    public string ObjectStopWhenFull { get; set; } = "";
    [Category("Properties")]
    public string ObjectSubordinateList { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelay { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeDelayNormal { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeSynchronizationInterval { get; set; } = "";
    [Category("Properties")]
    public string ObjectTimeSynchronizationRecipients { get; set; } = "";
    [Category("Properties")]
    public string ObjectTrigger { get; set; } = "";
    [Category("Properties")]
    public string ObjectUTCOffset { get; set; } = "";
    [Category("Properties")]
    public string ObjectUTCTimeSynchronizationRecipients { get; set; } = "";
    [Category("Properties")]
    public string ObjectUnits { get; set; } = "";
    [Category("Properties")]
    public string ObjectWeeklySchedule { get; set; } = "";
}
