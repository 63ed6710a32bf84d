/*
 * WPF view model that keeps each PoE port's allowed power range in step with the budget left on
 * its chip and on the whole switch. Per-port limits live in dependency properties registered per
 * port index. When one of them or the total limit changes, OnSourceChanged calls UpdateRanges.
 * UpdateRanges subtracts the current port values from the chip and total limits and raises each
 * bound VM_IntVal's upper bound by the smaller remainder, capped at the configured maximum. The
 * chip limit and the port-to-chip map are read from the config at construction and do not trigger
 * recalculation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace IXNEREN.Share
{
    public class VM_PoePowerConfigTool : VM_DependencyObject
    {
        /// <summary>
        /// For a given index, the callback registers an int property named like
        /// "PoePortActualPowerLimitProperty[3]", with default 0 and OnSourceChanged as its change
        /// handler.
        /// </summary>
        private static ListDependencyProperty CreateListDependencyProperty(string propertyName)
        {
            var a = new ListDependencyProperty();
            a.CreateDefaultItemCallback += index =>
            {
                var ddp = DependencyProperty.Register(
                                        $"{propertyName}[{index}]",
                                        typeof(int),
                                        typeof(VM_PoePowerConfigTool),
                                        new PropertyMetadata(0, OnSourceChanged));
                return ddp;
            };
            return a;
        }

        /// <summary>
        /// Indexed by port number; there is one entry for each element of ChipIndexPerPort.
        /// </summary>
        public static readonly ListDependencyProperty PoePortActualPowerLimitProperty = CreateListDependencyProperty("PoePortActualPowerLimitProperty");

        /// <summary>
        /// This property has no change callback, so changing the chip limit alone does not
        /// recompute the ranges.
        /// </summary>
        public static readonly DependencyProperty PoeChipTotalPowerLimitProperty =
            DependencyProperty.Register(
                                    "PoeChipTotalPowerLimit",
                                    typeof(int),
                                    typeof(VM_PoePowerConfigTool),
                                    new PropertyMetadata(0));

        /// <summary>
        /// The default is -1, and any negative limit makes CalcFreePowerForPort return 0 free
        /// power.
        /// </summary>
        public static readonly DependencyProperty PoeTotalPowerLimitProperty =
            DependencyProperty.Register(
                                    "PoeTotalPowerLimit",
                                    typeof(int),
                                    typeof(VM_PoePowerConfigTool),
                                    new PropertyMetadata(-1, OnSourceChanged));

        /// <summary>
        /// Maps each port index to a chip index, and its length sets how many ports are handled.
        /// </summary>
        public static readonly DependencyProperty ChipIndexPerPortProperty =
            DependencyProperty.Register(
                                    "ChipIndexPerPort",
                                    typeof(int[]),
                                    typeof(VM_PoePowerConfigTool),
                                    new PropertyMetadata(new int[] { }));

        /// <summary>
        /// The config must be non-null here because its members are read directly.
        /// </summary>
        public VM_PoePowerConfigTool(IPoePowerPerPortConfig poe_power_per_port_config)
        {
            this.Poe_power_per_port_config = poe_power_per_port_config;

            this.ChipIndexPerPort = this.Poe_power_per_port_config.ChipIndexPerPort;
            this.PoeChipTotalPowerLimit = this.Poe_power_per_port_config.TotalPoePowerOnChip;
        }

        private void UpdateRanges(DependencyObject depo)
        {
            // The fallback port range of 0 to 95 applies only when the config is null.
            var min_value = 0;
            var max_value = 95;

            if (this.Poe_power_per_port_config != null)
            {
                min_value = this.Poe_power_per_port_config.MinPoePowerOnPort;
                max_value = this.Poe_power_per_port_config.MaxPoePowerOnPort;
            }

            // Расчет свободной мощности для порта относительно мощности всего коммутатора.
            int free_total_power;
            try
            {
                // Every port counts against the switch-wide limit; for example, a limit of 120
                // with ports at 30, 30 and 0 leaves 60.
                free_total_power = CalcFreePowerForPort(Enumerable.Range(0, ChipIndexPerPort.Length), PoeTotalPowerLimit);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                // When the debugger is attached it breaks first; in every failure case the full
                // limit is then used, as if no power were taken.
                free_total_power = PoeTotalPowerLimit;
            }

            for (var port_idx = 0; port_idx < ChipIndexPerPort.Length; port_idx++)
            {
                // Расчет свободной мощности для порта относительно мощности чипа.
                int free_chip_power;
                try
                {
                    // Only ports that share this port's chip count toward the chip limit.
                    free_chip_power = CalcFreePowerForPort(GetPortsIndexesWithTheSameChip(port_idx), PoeChipTotalPowerLimit);
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    free_chip_power = PoeChipTotalPowerLimit;
                }

                // The tighter budget wins; if the chip leaves 20 and the switch leaves 60, the
                // result is 20.
                var free_power = free_chip_power < free_total_power ? free_chip_power : free_total_power;

                try
                {
                    var dp = PoePortActualPowerLimitProperty[port_idx];
                    var bind = BindingOperations.GetBinding(depo, dp);
                    // Only a binding whose source is a VM_IntVal gets a new range, so unbound
                    // ports keep the range they had.
                    if (bind != null && bind.Source is VM_IntVal)
                    {
                        var int_val = (VM_IntVal)bind.Source;
                        int current = (int)int_val.Val;
                        // A port may keep its current value plus the free budget, capped at
                        // max_value. For example, current 30, free 20 and max 95 give an upper
                        // bound of 50.
                        int up_value = current + free_power > max_value ? max_value : current + free_power;
                        int_val.ValidRange = new[] { min_value, up_value };
                    }
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
        }
        /// <summary>
        /// Lazily yields every port index with the same chip number, including the port itself.
        /// With the map {0,0,1}, port 1 yields 0 and 1.
        /// </summary>
        private System.Collections.Generic.IEnumerable<int> GetPortsIndexesWithTheSameChip(int port_idx)
        {
            var chip = ChipIndexPerPort[port_idx];

            for (var i = 0; i < ChipIndexPerPort.Length; i++)
            {
                if (ChipIndexPerPort[i] == chip)
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Starts from up_limit, subtracts each listed port's current property value and clamps a
        /// negative result to 0. A limit of 50 with ports at 30 and 30 gives 0, not -10.
        /// </summary>
        private int CalcFreePowerForPort(System.Collections.Generic.IEnumerable<int> ports_indexes_on_the_same_chip, int up_limit)
        {
            var free_power = 0;    // Свободная мощность доступная для предоставления

            free_power = up_limit;    // Необходимо вычесть из максимальной важности мощность портов на данном чипе.
            foreach (var index in ports_indexes_on_the_same_chip)
            {
                var dp = PoePortActualPowerLimitProperty[index];
                free_power -= (int)GetValue(dp);
            }


            if (free_power < 0)
            {
                return 0;
            }
            else
            {
                return free_power;
            }
        }

        /// <summary>
        /// The shared handler recomputes ranges for all ports after any port value or the total
        /// limit changes, using the changed object as the binding target.
        /// </summary>
        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            VM_PoePowerConfigTool self = (VM_PoePowerConfigTool)d;

            self.UpdateRanges(d);
        }

        /// <summary>
        /// Максимально разрешённая мощность отдаваемая POE чип.
        /// </summary>
        public int PoeChipTotalPowerLimit
        {
            get { return (int)GetValue(PoeChipTotalPowerLimitProperty); }
            set { SetValue(PoeChipTotalPowerLimitProperty, value); }
        }

        /// <summary>
        /// Максимально разрешённая мощность POE.
        /// </summary>
        public int PoeTotalPowerLimit
        {
            get { return (int)GetValue(PoeTotalPowerLimitProperty); }
            set { SetValue(PoeTotalPowerLimitProperty, value); }
        }

        public int[] ChipIndexPerPort
        {
            get { return (int[])GetValue(ChipIndexPerPortProperty); }
            set { SetValue(ChipIndexPerPortProperty, value); }
        }

        protected IPoePowerPerPortConfig Poe_power_per_port_config { get; }
    }
}
