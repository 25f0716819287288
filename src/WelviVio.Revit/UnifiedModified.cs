using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// Symbol activation and routing-preference rules, the same on every Revit version.
    /// </summary>
    public static class UnifiedModified
    {
        /// <summary>
        /// Activates the symbol when it is not active; null is ignored.
        /// </summary>
        public static void ActivateFamilySymbol(FamilySymbol fs)
        {
            if (fs != null && !fs.IsActive)
            {
                fs.Activate();
                fs.Document.Regenerate();
            }
        }

        /// <summary>
        /// Copies the rules of the group (1 Elbows, 4 Transitions, 5 TransitionsRectangularToRound,
        /// 6 Junctions). The rules stay on the type: the standard path of the same operation reads
        /// rule 0 of that group after this call.
        /// </summary>
        public static IList<RoutingPreferenceRule> GetSegmentRuleFitting(MEPCurveType type, int group)
        {
            var manager = type.RoutingPreferenceManager;
            var groupType = GroupType(group);
            var rules = new List<RoutingPreferenceRule>();
            for (var i = 0; i < manager.GetNumberOfRules(groupType); i++)
            {
                rules.Add(manager.GetRule(groupType, i));
            }
            return rules;
        }

        /// <summary>
        /// Makes the group hold exactly the saved rules, in their order.
        /// </summary>
        public static void SetSegmentRuleFitting(MEPCurveType type, int group, IList<RoutingPreferenceRule> rules)
        {
            var manager = type.RoutingPreferenceManager;
            var groupType = GroupType(group);
            while (manager.GetNumberOfRules(groupType) > 0)
            {
                manager.RemoveRule(groupType, 0);
            }
            for (var i = 0; i < rules.Count; i++)
            {
                manager.AddRule(groupType, rules[i], i);
            }
        }

        private static RoutingPreferenceRuleGroupType GroupType(int group)
        {
            switch (group)
            {
                case 1: return RoutingPreferenceRuleGroupType.Elbows;
                case 4: return RoutingPreferenceRuleGroupType.Transitions;
                case 5: return RoutingPreferenceRuleGroupType.TransitionsRectangularToRound;
                case 6: return RoutingPreferenceRuleGroupType.Junctions;
                default: throw new ArgumentOutOfRangeException(nameof(group));
            }
        }
    }
}
