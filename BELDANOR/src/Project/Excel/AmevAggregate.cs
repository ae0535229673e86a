/*
 * Holds one record of string fields plus a list of child records of the same type, so records can
 * nest into a tree; it has no logic of its own.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Metadata;

namespace BELDANOR.Project.Excel
{
    public class AmevAggregate
    {
        /// <summary>
        /// Every string property starts as an empty string rather than null, so reading an unset
        /// field needs no null check, though the public setters still accept null.
        /// </summary>
        public string Type { get; set; } = "";
        public string UUID { get; set; } = "";
        public string Template { get; set; } = "";
        public string TemplateName { get; set; } = "";
        public string SystemDescription { get; set; } = "";
        public string ObjectDescription { get; set; } = "";
        public string ObjectDatapoint { get; set; } = "";
        public string ObjectName { get; set; } = "";
        public string ObjectTrade { get; set; } = "";
        public string ObjectPlant { get; set; } = "";
        public string ObjectPlantNumber { get; set; } = "";
        public string ObjectAssembly { get; set; } = "";
        public string ObjectAssemblyNumber { get; set; } = "";
        public string ObjectMedium { get; set; } = "";
        public string ObjectAggregate { get; set; } = "";
        public string ObjectAggregateNumber { get; set; } = "";
        public string ObjectEquipment { get; set; } = "";
        public string ObjectEquipmentNumber { get; set; } = "";
        public string ObjectFunction { get; set; } = "";
        public string ObjectFunctionNumber { get; set; } = "";
        public string ObjectExtension { get; set; } = "";
        public string ObjectComment { get; set; } = "";
        public string ObjectVersion { get; set; } = "";

        /// <summary>
        /// Each instance gets its own empty list, so children can be added right away; nesting has
        /// no depth limit, and one instance could be added under more than one parent.
        /// </summary>
        public List<AmevAggregate> ObjectChildren { get; set; } = new List<AmevAggregate>();
    }
}
