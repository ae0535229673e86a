using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;

namespace BELDANOR.References;

/// <summary>
/// One function list template of VDI 3814 (2005): the name a datapoint's DatapointVdi points at, a note
/// and the marks of every function column VDI_&lt;group&gt;_&lt;column&gt;. One template is one row of
/// the "vdi" table: X00 the name, X01 the note, X02 onward one column group each (its values
/// joined by ";"), X10 the version code of FunctionlistSerializer.
/// </summary>
public class Functionlist05Reference
{
    public Functionlist05Reference() { }

    public Functionlist05Reference(SqlItem10 sql)
    {
        Name = sql.X00;
        Note = sql.X01;
        string[] group1 = Group(sql.X02, 5);
        VDI_1_1 = group1[0];
        VDI_1_2 = group1[1];
        VDI_1_3 = group1[2];
        VDI_1_4 = group1[3];
        VDI_1_5 = group1[4];
        string[] group2 = Group(sql.X03, 5);
        VDI_2_1 = group2[0];
        VDI_2_2 = group2[1];
        VDI_2_3 = group2[2];
        VDI_2_4 = group2[3];
        VDI_2_5 = group2[4];
        string[] group3 = Group(sql.X04, 6);
        VDI_3_1 = group3[0];
        VDI_3_2 = group3[1];
        VDI_3_3 = group3[2];
        VDI_3_4 = group3[3];
        VDI_3_5 = group3[4];
        VDI_3_6 = group3[5];
        string[] group4 = Group(sql.X05, 5);
        VDI_4_1 = group4[0];
        VDI_4_2 = group4[1];
        VDI_4_3 = group4[2];
        VDI_4_4 = group4[3];
        VDI_4_5 = group4[4];
        string[] group5 = Group(sql.X06, 8);
        VDI_5_1 = group5[0];
        VDI_5_2 = group5[1];
        VDI_5_3 = group5[2];
        VDI_5_4 = group5[3];
        VDI_5_5 = group5[4];
        VDI_5_6 = group5[5];
        VDI_5_7 = group5[6];
        VDI_5_8 = group5[7];
        string[] group6 = Group(sql.X07, 13);
        VDI_6_1 = group6[0];
        VDI_6_2 = group6[1];
        VDI_6_3 = group6[2];
        VDI_6_4 = group6[3];
        VDI_6_5 = group6[4];
        VDI_6_6 = group6[5];
        VDI_6_7 = group6[6];
        VDI_6_8 = group6[7];
        VDI_6_9 = group6[8];
        VDI_6_10 = group6[9];
        VDI_6_11 = group6[10];
        VDI_6_12 = group6[11];
        VDI_6_13 = group6[12];
        string[] group7 = Group(sql.X08, 4);
        VDI_7_1 = group7[0];
        VDI_7_2 = group7[1];
        VDI_7_3 = group7[2];
        VDI_7_4 = group7[3];
        string[] group8 = Group(sql.X09, 4);
        VDI_8_1 = group8[0];
        VDI_8_2 = group8[1];
        VDI_8_3 = group8[2];
        VDI_8_4 = group8[3];
    }

    [Category("Basic")]
    public string Name { get; set; } = "";
    [Category("Basic")]
    public string Note { get; set; } = "";

    [Category("1")]
    public string VDI_1_1 { get; set; } = "";
    [Category("1")]
    public string VDI_1_2 { get; set; } = "";
    [Category("1")]
    public string VDI_1_3 { get; set; } = "";
    [Category("1")]
    public string VDI_1_4 { get; set; } = "";
    [Category("1")]
    public string VDI_1_5 { get; set; } = "";
    [Category("2")]
    public string VDI_2_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3 { get; set; } = "";
    [Category("2")]
    public string VDI_2_4 { get; set; } = "";
    [Category("2")]
    public string VDI_2_5 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1 { get; set; } = "";
    [Category("3")]
    public string VDI_3_2 { get; set; } = "";
    [Category("3")]
    public string VDI_3_3 { get; set; } = "";
    [Category("3")]
    public string VDI_3_4 { get; set; } = "";
    [Category("3")]
    public string VDI_3_5 { get; set; } = "";
    [Category("3")]
    public string VDI_3_6 { get; set; } = "";
    [Category("4")]
    public string VDI_4_1 { get; set; } = "";
    [Category("4")]
    public string VDI_4_2 { get; set; } = "";
    [Category("4")]
    public string VDI_4_3 { get; set; } = "";
    [Category("4")]
    public string VDI_4_4 { get; set; } = "";
    [Category("4")]
    public string VDI_4_5 { get; set; } = "";
    [Category("5")]
    public string VDI_5_1 { get; set; } = "";
    [Category("5")]
    public string VDI_5_2 { get; set; } = "";
    [Category("5")]
    public string VDI_5_3 { get; set; } = "";
    [Category("5")]
    public string VDI_5_4 { get; set; } = "";
    [Category("5")]
    public string VDI_5_5 { get; set; } = "";
    [Category("5")]
    public string VDI_5_6 { get; set; } = "";
    [Category("5")]
    public string VDI_5_7 { get; set; } = "";
    [Category("5")]
    public string VDI_5_8 { get; set; } = "";
    [Category("6")]
    public string VDI_6_1 { get; set; } = "";
    [Category("6")]
    public string VDI_6_2 { get; set; } = "";
    [Category("6")]
    public string VDI_6_3 { get; set; } = "";
    [Category("6")]
    public string VDI_6_4 { get; set; } = "";
    [Category("6")]
    public string VDI_6_5 { get; set; } = "";
    [Category("6")]
    public string VDI_6_6 { get; set; } = "";
    [Category("6")]
    public string VDI_6_7 { get; set; } = "";
    [Category("6")]
    public string VDI_6_8 { get; set; } = "";
    [Category("6")]
    public string VDI_6_9 { get; set; } = "";
    [Category("6")]
    public string VDI_6_10 { get; set; } = "";
    [Category("6")]
    public string VDI_6_11 { get; set; } = "";
    [Category("6")]
    public string VDI_6_12 { get; set; } = "";
    [Category("6")]
    public string VDI_6_13 { get; set; } = "";
    [Category("7")]
    public string VDI_7_1 { get; set; } = "";
    [Category("7")]
    public string VDI_7_2 { get; set; } = "";
    [Category("7")]
    public string VDI_7_3 { get; set; } = "";
    [Category("7")]
    public string VDI_7_4 { get; set; } = "";
    [Category("8")]
    public string VDI_8_1 { get; set; } = "";
    [Category("8")]
    public string VDI_8_2 { get; set; } = "";
    [Category("8")]
    public string VDI_8_3 { get; set; } = "";
    [Category("8")]
    public string VDI_8_4 { get; set; } = "";

    public SqlItem10 GetSql()
    {
        return new SqlItem10
        {
            X00 = Name,
            X01 = Note,
            X02 = string.Join(";", new[] { VDI_1_1, VDI_1_2, VDI_1_3, VDI_1_4, VDI_1_5 }),
            X03 = string.Join(";", new[] { VDI_2_1, VDI_2_2, VDI_2_3, VDI_2_4, VDI_2_5 }),
            X04 = string.Join(";", new[] { VDI_3_1, VDI_3_2, VDI_3_3, VDI_3_4, VDI_3_5, VDI_3_6 }),
            X05 = string.Join(";", new[] { VDI_4_1, VDI_4_2, VDI_4_3, VDI_4_4, VDI_4_5 }),
            X06 = string.Join(";", new[] { VDI_5_1, VDI_5_2, VDI_5_3, VDI_5_4, VDI_5_5, VDI_5_6, VDI_5_7, VDI_5_8 }),
            X07 = string.Join(";", new[] { VDI_6_1, VDI_6_2, VDI_6_3, VDI_6_4, VDI_6_5, VDI_6_6, VDI_6_7, VDI_6_8, VDI_6_9, VDI_6_10, VDI_6_11, VDI_6_12, VDI_6_13 }),
            X08 = string.Join(";", new[] { VDI_7_1, VDI_7_2, VDI_7_3, VDI_7_4 }),
            X09 = string.Join(";", new[] { VDI_8_1, VDI_8_2, VDI_8_3, VDI_8_4 }),
            X10 = FunctionlistSerializer.VersionSerialize(FunctionListVersion.FL05)
        };
    }

    /// <summary>
    /// Splits a stored group into its columns; missing columns read as "".
    /// </summary>
    private static string[] Group(string text, int count)
    {
        string[] values = (text ?? "").Split(';');
        return Enumerable.Range(0, count).Select(i => i < values.Length ? values[i] : "").ToArray();
    }
}

/// <summary>
/// One function list template of VDI 3814 (2005, BW): the name a datapoint's DatapointVdi points at, a note
/// and the marks of every function column VDI_&lt;group&gt;_&lt;column&gt;. One template is one row of
/// the "vdi" table: X00 the name, X01 the note, X02 onward one column group each (its values
/// joined by ";"), X10 the version code of FunctionlistSerializer.
/// </summary>
public class Functionlist05BWReference
{
    public Functionlist05BWReference() { }

    public Functionlist05BWReference(SqlItem10 sql)
    {
        Name = sql.X00;
        Note = sql.X01;
        string[] group1 = Group(sql.X02, 11);
        VDI_1_1 = group1[0];
        VDI_1_2 = group1[1];
        VDI_1_3 = group1[2];
        VDI_1_4 = group1[3];
        VDI_1_5 = group1[4];
        VDI_1_6 = group1[5];
        VDI_1_7 = group1[6];
        VDI_1_8 = group1[7];
        VDI_1_9 = group1[8];
        VDI_1_10 = group1[9];
        VDI_1_11 = group1[10];
        string[] group2 = Group(sql.X03, 5);
        VDI_2_1 = group2[0];
        VDI_2_2 = group2[1];
        VDI_2_3 = group2[2];
        VDI_2_4 = group2[3];
        VDI_2_5 = group2[4];
        string[] group3 = Group(sql.X04, 12);
        VDI_3_1 = group3[0];
        VDI_3_2 = group3[1];
        VDI_3_3 = group3[2];
        VDI_3_4 = group3[3];
        VDI_3_5 = group3[4];
        VDI_3_6 = group3[5];
        VDI_3_7 = group3[6];
        VDI_3_8 = group3[7];
        VDI_3_9 = group3[8];
        VDI_3_10 = group3[9];
        VDI_3_11 = group3[10];
        VDI_3_12 = group3[11];
        string[] group4 = Group(sql.X05, 5);
        VDI_4_1 = group4[0];
        VDI_4_2 = group4[1];
        VDI_4_3 = group4[2];
        VDI_4_4 = group4[3];
        VDI_4_5 = group4[4];
        string[] group5 = Group(sql.X06, 8);
        VDI_5_1 = group5[0];
        VDI_5_2 = group5[1];
        VDI_5_3 = group5[2];
        VDI_5_4 = group5[3];
        VDI_5_5 = group5[4];
        VDI_5_6 = group5[5];
        VDI_5_7 = group5[6];
        VDI_5_8 = group5[7];
        string[] group6 = Group(sql.X07, 18);
        VDI_6_1 = group6[0];
        VDI_6_2 = group6[1];
        VDI_6_3 = group6[2];
        VDI_6_4 = group6[3];
        VDI_6_5 = group6[4];
        VDI_6_6 = group6[5];
        VDI_6_7 = group6[6];
        VDI_6_8 = group6[7];
        VDI_6_9 = group6[8];
        VDI_6_10 = group6[9];
        VDI_6_11 = group6[10];
        VDI_6_12 = group6[11];
        VDI_6_13 = group6[12];
        VDI_6_14 = group6[13];
        VDI_6_15 = group6[14];
        VDI_6_16 = group6[15];
        VDI_6_17 = group6[16];
        VDI_6_18 = group6[17];
        string[] group7 = Group(sql.X08, 35);
        VDI_7_1 = group7[0];
        VDI_7_2 = group7[1];
        VDI_7_3 = group7[2];
        VDI_7_4 = group7[3];
        VDI_7_5 = group7[4];
        VDI_7_6 = group7[5];
        VDI_7_7 = group7[6];
        VDI_7_8 = group7[7];
        VDI_7_9 = group7[8];
        VDI_7_10 = group7[9];
        VDI_7_11 = group7[10];
        VDI_7_12 = group7[11];
        VDI_7_13 = group7[12];
        VDI_7_14 = group7[13];
        VDI_7_15 = group7[14];
        VDI_7_16 = group7[15];
        VDI_7_17 = group7[16];
        VDI_7_18 = group7[17];
        VDI_7_19 = group7[18];
        VDI_7_20 = group7[19];
        VDI_7_21 = group7[20];
        VDI_7_22 = group7[21];
        VDI_7_23 = group7[22];
        VDI_7_24 = group7[23];
        VDI_7_25 = group7[24];
        VDI_7_26 = group7[25];
        VDI_7_27 = group7[26];
        VDI_7_28 = group7[27];
        VDI_7_29 = group7[28];
        VDI_7_30 = group7[29];
        VDI_7_31 = group7[30];
        VDI_7_32 = group7[31];
        VDI_7_33 = group7[32];
        VDI_7_34 = group7[33];
        VDI_7_35 = group7[34];
        string[] group8 = Group(sql.X09, 4);
        VDI_8_1 = group8[0];
        VDI_8_2 = group8[1];
        VDI_8_3 = group8[2];
        VDI_8_4 = group8[3];
    }

    [Category("Basic")]
    public string Name { get; set; } = "";
    [Category("Basic")]
    public string Note { get; set; } = "";

    [Category("1")]
    public string VDI_1_1 { get; set; } = "";
    [Category("1")]
    public string VDI_1_2 { get; set; } = "";
    [Category("1")]
    public string VDI_1_3 { get; set; } = "";
    [Category("1")]
    public string VDI_1_4 { get; set; } = "";
    [Category("1")]
    public string VDI_1_5 { get; set; } = "";
    [Category("1")]
    public string VDI_1_6 { get; set; } = "";
    [Category("1")]
    public string VDI_1_7 { get; set; } = "";
    [Category("1")]
    public string VDI_1_8 { get; set; } = "";
    [Category("1")]
    public string VDI_1_9 { get; set; } = "";
    [Category("1")]
    public string VDI_1_10 { get; set; } = "";
    [Category("1")]
    public string VDI_1_11 { get; set; } = "";
    [Category("2")]
    public string VDI_2_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3 { get; set; } = "";
    [Category("2")]
    public string VDI_2_4 { get; set; } = "";
    [Category("2")]
    public string VDI_2_5 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1 { get; set; } = "";
    [Category("3")]
    public string VDI_3_2 { get; set; } = "";
    [Category("3")]
    public string VDI_3_3 { get; set; } = "";
    [Category("3")]
    public string VDI_3_4 { get; set; } = "";
    [Category("3")]
    public string VDI_3_5 { get; set; } = "";
    [Category("3")]
    public string VDI_3_6 { get; set; } = "";
    [Category("3")]
    public string VDI_3_7 { get; set; } = "";
    [Category("3")]
    public string VDI_3_8 { get; set; } = "";
    [Category("3")]
    public string VDI_3_9 { get; set; } = "";
    [Category("3")]
    public string VDI_3_10 { get; set; } = "";
    [Category("3")]
    public string VDI_3_11 { get; set; } = "";
    [Category("3")]
    public string VDI_3_12 { get; set; } = "";
    [Category("4")]
    public string VDI_4_1 { get; set; } = "";
    [Category("4")]
    public string VDI_4_2 { get; set; } = "";
    [Category("4")]
    public string VDI_4_3 { get; set; } = "";
    [Category("4")]
    public string VDI_4_4 { get; set; } = "";
    [Category("4")]
    public string VDI_4_5 { get; set; } = "";
    [Category("5")]
    public string VDI_5_1 { get; set; } = "";
    [Category("5")]
    public string VDI_5_2 { get; set; } = "";
    [Category("5")]
    public string VDI_5_3 { get; set; } = "";
    [Category("5")]
    public string VDI_5_4 { get; set; } = "";
    [Category("5")]
    public string VDI_5_5 { get; set; } = "";
    [Category("5")]
    public string VDI_5_6 { get; set; } = "";
    [Category("5")]
    public string VDI_5_7 { get; set; } = "";
    [Category("5")]
    public string VDI_5_8 { get; set; } = "";
    [Category("6")]
    public string VDI_6_1 { get; set; } = "";
    [Category("6")]
    public string VDI_6_2 { get; set; } = "";
    [Category("6")]
    public string VDI_6_3 { get; set; } = "";
    [Category("6")]
    public string VDI_6_4 { get; set; } = "";
    [Category("6")]
    public string VDI_6_5 { get; set; } = "";
    [Category("6")]
    public string VDI_6_6 { get; set; } = "";
    [Category("6")]
    public string VDI_6_7 { get; set; } = "";
    [Category("6")]
    public string VDI_6_8 { get; set; } = "";
    [Category("6")]
    public string VDI_6_9 { get; set; } = "";
    [Category("6")]
    public string VDI_6_10 { get; set; } = "";
    [Category("6")]
    public string VDI_6_11 { get; set; } = "";
    [Category("6")]
    public string VDI_6_12 { get; set; } = "";
    [Category("6")]
    public string VDI_6_13 { get; set; } = "";
    [Category("6")]
    public string VDI_6_14 { get; set; } = "";
    [Category("6")]
    public string VDI_6_15 { get; set; } = "";
    [Category("6")]
    public string VDI_6_16 { get; set; } = "";
    [Category("6")]
    public string VDI_6_17 { get; set; } = "";
    [Category("6")]
    public string VDI_6_18 { get; set; } = "";
    [Category("7")]
    public string VDI_7_1 { get; set; } = "";
    [Category("7")]
    public string VDI_7_2 { get; set; } = "";
    [Category("7")]
    public string VDI_7_3 { get; set; } = "";
    [Category("7")]
    public string VDI_7_4 { get; set; } = "";
    [Category("7")]
    public string VDI_7_5 { get; set; } = "";
    [Category("7")]
    public string VDI_7_6 { get; set; } = "";
    [Category("7")]
    public string VDI_7_7 { get; set; } = "";
    [Category("7")]
    public string VDI_7_8 { get; set; } = "";
    [Category("7")]
    public string VDI_7_9 { get; set; } = "";
    [Category("7")]
    public string VDI_7_10 { get; set; } = "";
    [Category("7")]
    public string VDI_7_11 { get; set; } = "";
    [Category("7")]
    public string VDI_7_12 { get; set; } = "";
    [Category("7")]
    public string VDI_7_13 { get; set; } = "";
    [Category("7")]
    public string VDI_7_14 { get; set; } = "";
    [Category("7")]
    public string VDI_7_15 { get; set; } = "";
    [Category("7")]
    public string VDI_7_16 { get; set; } = "";
    [Category("7")]
    public string VDI_7_17 { get; set; } = "";
    [Category("7")]
    public string VDI_7_18 { get; set; } = "";
    [Category("7")]
    public string VDI_7_19 { get; set; } = "";
    [Category("7")]
    public string VDI_7_20 { get; set; } = "";
    [Category("7")]
    public string VDI_7_21 { get; set; } = "";
    [Category("7")]
    public string VDI_7_22 { get; set; } = "";
    [Category("7")]
    public string VDI_7_23 { get; set; } = "";
    [Category("7")]
    public string VDI_7_24 { get; set; } = "";
    [Category("7")]
    public string VDI_7_25 { get; set; } = "";
    [Category("7")]
    public string VDI_7_26 { get; set; } = "";
    [Category("7")]
    public string VDI_7_27 { get; set; } = "";
    [Category("7")]
    public string VDI_7_28 { get; set; } = "";
    [Category("7")]
    public string VDI_7_29 { get; set; } = "";
    [Category("7")]
    public string VDI_7_30 { get; set; } = "";
    [Category("7")]
    public string VDI_7_31 { get; set; } = "";
    [Category("7")]
    public string VDI_7_32 { get; set; } = "";
    [Category("7")]
    public string VDI_7_33 { get; set; } = "";
    [Category("7")]
    public string VDI_7_34 { get; set; } = "";
    [Category("7")]
    public string VDI_7_35 { get; set; } = "";
    [Category("8")]
    public string VDI_8_1 { get; set; } = "";
    [Category("8")]
    public string VDI_8_2 { get; set; } = "";
    [Category("8")]
    public string VDI_8_3 { get; set; } = "";
    [Category("8")]
    public string VDI_8_4 { get; set; } = "";

    public SqlItem10 GetSql()
    {
        return new SqlItem10
        {
            X00 = Name,
            X01 = Note,
            X02 = string.Join(";", new[] { VDI_1_1, VDI_1_2, VDI_1_3, VDI_1_4, VDI_1_5, VDI_1_6, VDI_1_7, VDI_1_8, VDI_1_9, VDI_1_10, VDI_1_11 }),
            X03 = string.Join(";", new[] { VDI_2_1, VDI_2_2, VDI_2_3, VDI_2_4, VDI_2_5 }),
            X04 = string.Join(";", new[] { VDI_3_1, VDI_3_2, VDI_3_3, VDI_3_4, VDI_3_5, VDI_3_6, VDI_3_7, VDI_3_8, VDI_3_9, VDI_3_10, VDI_3_11, VDI_3_12 }),
            X05 = string.Join(";", new[] { VDI_4_1, VDI_4_2, VDI_4_3, VDI_4_4, VDI_4_5 }),
            X06 = string.Join(";", new[] { VDI_5_1, VDI_5_2, VDI_5_3, VDI_5_4, VDI_5_5, VDI_5_6, VDI_5_7, VDI_5_8 }),
            X07 = string.Join(";", new[] { VDI_6_1, VDI_6_2, VDI_6_3, VDI_6_4, VDI_6_5, VDI_6_6, VDI_6_7, VDI_6_8, VDI_6_9, VDI_6_10, VDI_6_11, VDI_6_12, VDI_6_13, VDI_6_14, VDI_6_15, VDI_6_16, VDI_6_17, VDI_6_18 }),
            X08 = string.Join(";", new[] { VDI_7_1, VDI_7_2, VDI_7_3, VDI_7_4, VDI_7_5, VDI_7_6, VDI_7_7, VDI_7_8, VDI_7_9, VDI_7_10, VDI_7_11, VDI_7_12, VDI_7_13, VDI_7_14, VDI_7_15, VDI_7_16, VDI_7_17, VDI_7_18, VDI_7_19, VDI_7_20, VDI_7_21, VDI_7_22, VDI_7_23, VDI_7_24, VDI_7_25, VDI_7_26, VDI_7_27, VDI_7_28, VDI_7_29, VDI_7_30, VDI_7_31, VDI_7_32, VDI_7_33, VDI_7_34, VDI_7_35 }),
            X09 = string.Join(";", new[] { VDI_8_1, VDI_8_2, VDI_8_3, VDI_8_4 }),
            X10 = FunctionlistSerializer.VersionSerialize(FunctionListVersion.FL05BW)
        };
    }

    /// <summary>
    /// Splits a stored group into its columns; missing columns read as "".
    /// </summary>
    private static string[] Group(string text, int count)
    {
        string[] values = (text ?? "").Split(';');
        return Enumerable.Range(0, count).Select(i => i < values.Length ? values[i] : "").ToArray();
    }
}

/// <summary>
/// One function list template of VDI 3814 (2021): the name a datapoint's DatapointVdi points at, a note
/// and the marks of every function column VDI_&lt;group&gt;_&lt;column&gt;. One template is one row of
/// the "vdi" table: X00 the name, X01 the note, X02 onward one column group each (its values
/// joined by ";"), X10 the version code of FunctionlistSerializer.
/// </summary>
public class Functionlist21Reference
{
    public Functionlist21Reference() { }

    public Functionlist21Reference(SqlItem10 sql)
    {
        Name = sql.X00;
        Note = sql.X01;
        string[] group1 = Group(sql.X02, 11);
        VDI_1_1_1 = group1[0];
        VDI_1_1_2 = group1[1];
        VDI_1_1_3 = group1[2];
        VDI_1_1_4 = group1[3];
        VDI_1_2_1 = group1[4];
        VDI_1_2_2 = group1[5];
        VDI_1_3_1 = group1[6];
        VDI_1_3_2 = group1[7];
        VDI_1_3_3 = group1[8];
        VDI_1_3_4 = group1[9];
        VDI_1_3_5 = group1[10];
        string[] group2 = Group(sql.X03, 38);
        VDI_2_1_1 = group2[0];
        VDI_2_1_2 = group2[1];
        VDI_2_2_1 = group2[2];
        VDI_2_2_2 = group2[3];
        VDI_2_2_3 = group2[4];
        VDI_2_2_4 = group2[5];
        VDI_2_2_5 = group2[6];
        VDI_2_2_6 = group2[7];
        VDI_2_2_7 = group2[8];
        VDI_2_2_8 = group2[9];
        VDI_2_2_9 = group2[10];
        VDI_2_2_10 = group2[11];
        VDI_2_2_11 = group2[12];
        VDI_2_2_12 = group2[13];
        VDI_2_3_1 = group2[14];
        VDI_2_3_2 = group2[15];
        VDI_2_3_3 = group2[16];
        VDI_2_3_4 = group2[17];
        VDI_2_3_5 = group2[18];
        VDI_2_3_6 = group2[19];
        VDI_2_3_7 = group2[20];
        VDI_2_3_8 = group2[21];
        VDI_2_3_9 = group2[22];
        VDI_2_4_1 = group2[23];
        VDI_2_4_2 = group2[24];
        VDI_2_4_3 = group2[25];
        VDI_2_4_4 = group2[26];
        VDI_2_4_5 = group2[27];
        VDI_2_5_1 = group2[28];
        VDI_2_5_2 = group2[29];
        VDI_2_5_3 = group2[30];
        VDI_2_5_4 = group2[31];
        VDI_2_6_1 = group2[32];
        VDI_2_6_2 = group2[33];
        VDI_2_6_3 = group2[34];
        VDI_2_6_4 = group2[35];
        VDI_2_6_5 = group2[36];
        VDI_2_7_1 = group2[37];
        string[] group3 = Group(sql.X04, 6);
        VDI_3_1_1 = group3[0];
        VDI_3_1_2 = group3[1];
        VDI_3_1_3 = group3[2];
        VDI_3_1_4 = group3[3];
        VDI_3_1_5 = group3[4];
        VDI_3_1_6 = group3[5];
    }

    [Category("Basic")]
    public string Name { get; set; } = "";
    [Category("Basic")]
    public string Note { get; set; } = "";

    [Category("1")]
    public string VDI_1_1_1 { get; set; } = "";
    [Category("1")]
    public string VDI_1_1_2 { get; set; } = "";
    [Category("1")]
    public string VDI_1_1_3 { get; set; } = "";
    [Category("1")]
    public string VDI_1_1_4 { get; set; } = "";
    [Category("1")]
    public string VDI_1_2_1 { get; set; } = "";
    [Category("1")]
    public string VDI_1_2_2 { get; set; } = "";
    [Category("1")]
    public string VDI_1_3_1 { get; set; } = "";
    [Category("1")]
    public string VDI_1_3_2 { get; set; } = "";
    [Category("1")]
    public string VDI_1_3_3 { get; set; } = "";
    [Category("1")]
    public string VDI_1_3_4 { get; set; } = "";
    [Category("1")]
    public string VDI_1_3_5 { get; set; } = "";
    [Category("2")]
    public string VDI_2_1_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_1_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_3 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_4 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_5 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_6 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_7 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_8 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_9 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_10 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_11 { get; set; } = "";
    [Category("2")]
    public string VDI_2_2_12 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_3 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_4 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_5 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_6 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_7 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_8 { get; set; } = "";
    [Category("2")]
    public string VDI_2_3_9 { get; set; } = "";
    [Category("2")]
    public string VDI_2_4_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_4_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_4_3 { get; set; } = "";
    [Category("2")]
    public string VDI_2_4_4 { get; set; } = "";
    [Category("2")]
    public string VDI_2_4_5 { get; set; } = "";
    [Category("2")]
    public string VDI_2_5_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_5_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_5_3 { get; set; } = "";
    [Category("2")]
    public string VDI_2_5_4 { get; set; } = "";
    [Category("2")]
    public string VDI_2_6_1 { get; set; } = "";
    [Category("2")]
    public string VDI_2_6_2 { get; set; } = "";
    [Category("2")]
    public string VDI_2_6_3 { get; set; } = "";
    [Category("2")]
    public string VDI_2_6_4 { get; set; } = "";
    [Category("2")]
    public string VDI_2_6_5 { get; set; } = "";
    [Category("2")]
    public string VDI_2_7_1 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1_1 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1_2 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1_3 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1_4 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1_5 { get; set; } = "";
    [Category("3")]
    public string VDI_3_1_6 { get; set; } = "";

    public SqlItem10 GetSql()
    {
        return new SqlItem10
        {
            X00 = Name,
            X01 = Note,
            X02 = string.Join(";", new[] { VDI_1_1_1, VDI_1_1_2, VDI_1_1_3, VDI_1_1_4, VDI_1_2_1, VDI_1_2_2, VDI_1_3_1, VDI_1_3_2, VDI_1_3_3, VDI_1_3_4, VDI_1_3_5 }),
            X03 = string.Join(";", new[] { VDI_2_1_1, VDI_2_1_2, VDI_2_2_1, VDI_2_2_2, VDI_2_2_3, VDI_2_2_4, VDI_2_2_5, VDI_2_2_6, VDI_2_2_7, VDI_2_2_8, VDI_2_2_9, VDI_2_2_10, VDI_2_2_11, VDI_2_2_12, VDI_2_3_1, VDI_2_3_2, VDI_2_3_3, VDI_2_3_4, VDI_2_3_5, VDI_2_3_6, VDI_2_3_7, VDI_2_3_8, VDI_2_3_9, VDI_2_4_1, VDI_2_4_2, VDI_2_4_3, VDI_2_4_4, VDI_2_4_5, VDI_2_5_1, VDI_2_5_2, VDI_2_5_3, VDI_2_5_4, VDI_2_6_1, VDI_2_6_2, VDI_2_6_3, VDI_2_6_4, VDI_2_6_5, VDI_2_7_1 }),
            X04 = string.Join(";", new[] { VDI_3_1_1, VDI_3_1_2, VDI_3_1_3, VDI_3_1_4, VDI_3_1_5, VDI_3_1_6 }),
            X10 = FunctionlistSerializer.VersionSerialize(FunctionListVersion.FL21)
        };
    }

    /// <summary>
    /// Splits a stored group into its columns; missing columns read as "".
    /// </summary>
    private static string[] Group(string text, int count)
    {
        string[] values = (text ?? "").Split(';');
        return Enumerable.Range(0, count).Select(i => i < values.Length ? values[i] : "").ToArray();
    }
}
