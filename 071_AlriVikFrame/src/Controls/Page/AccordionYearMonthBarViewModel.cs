/*
 * Fills the accordion with the previous, current and next year, each holding twelve month items
 * whose Value is the first day of that month. Only the current year's months show in collapsed
 * mode. Month items carry the menu icon and year headers get none.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Unity;

namespace AlriVik.Frame.Controls.Page
{
    public class AccordionYearMonthBarViewModel : AccordionBarViewModel
    {
        public AccordionYearMonthBarViewModel(IUnityContainer Container):base(Container)
        {
        }

        /// <summary>
        /// 构建
        /// </summary>
        /// <returns></returns>
        public override AccordionItem[] CreateItems()
        {
            var icon = new Uri($"pack://application:,,,/AlriVik.Resource;component/IMG/MenuDefault_16x16.png");
            // Read once while the items are built from the base constructor; if the year is Y, the
            // headers are Y-1, Y and Y+1 in that order.
            var year = DateTime.Now.Year;
            // Add returns the header itself, so the initializer and its child list build it in one
            // expression.
            var MainItem = new AccordionYearMothItem
            {
                DisplayName = $"{year}年"
            }.Add(CreateItems(year, true, icon));

            var NextYearItem = new AccordionYearMothItem
            {
                DisplayName = $"{year + 1}年"
            }.Add(CreateItems(year + 1, icon: icon));
            var PreYearItem = new AccordionYearMothItem
            {
                DisplayName = $"{year - 1}年"
            }.Add(CreateItems(year - 1, icon: icon));

            return new AccordionItem[] { PreYearItem, MainItem, NextYearItem };
        }

        /// <summary>
        /// 构建
        /// </summary>
        /// <returns></returns>
        List<AccordionYearMothItem> CreateItems(int year, bool showInCollapsedMode = false, object icon = null)
        {
            List<AccordionYearMothItem> Items = new List<AccordionYearMothItem>();
            // i runs from 0 to 11, so i = 2 gives DisplayName "3月" and a Value of the first of
            // March in the given year.
            for (int i = 0; i < 12; i++)
            {
                Items.Add(new AccordionYearMothItem
                {
                    DisplayName = $"{i + 1}月",
                    ShowInCollapsedMode = showInCollapsedMode,
                    Icon = icon,
                    Value = new DateTime(year, i + 1, 1)
                });
            }
            return Items;
        }

    }

    public class AccordionYearMothItem : AccordionItem
    {
        public object Value { get; set; }

    }
}
