/*
 * WPF view model for the three RSTP timers. Whenever any of them changes, OnSourceChanged feeds
 * all three current values into an RstpConfigTool and computes their allowed ranges. It then
 * writes each range into the VM_IntVal that the matching property is bound to. Ranges are set only
 * when all three properties have bindings, so nothing happens until every property is bound.
 */
using System.Windows;
using System.Windows.Data;

namespace IXNEREN.Share
{
    public class VM_RstpConfigTool : VM_DependencyObject
    {
        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            VM_RstpConfigTool vm = (VM_RstpConfigTool)d;

            // Values pass through RstpConfigTool's clamping setters, so the default -1 of an unset
            // property becomes that timer's minimum, for example MaxAge 6.
            var tool = new RstpConfigTool(vm.MaxAge, vm.HelloTime, vm.ForwardDelay);
            tool.UpdateRange();

            var bind_forward = BindingOperations.GetBinding(d, VM_RstpConfigTool.ForwardDelayProperty);
            var bind_hello = BindingOperations.GetBinding(d, VM_RstpConfigTool.HelloTimeProperty);
            var bind_maxage = BindingOperations.GetBinding(d, VM_RstpConfigTool.MaxAgeProperty);

            // Each binding source is cast straight to VM_IntVal, so all three must be bound to
            // VM_IntVal objects.
            if (bind_forward != null && bind_hello != null && bind_maxage != null)
            {
                // The three ranges are written in the order forward delay, hello time, max age.
                // HelloTime 2, ForwardDelay 15 and MaxAge 20 give 11 to 30, 1 to 2, and 6 to 28.
                for (int i = 0; i < 3; i++)
                {
                    switch (i)
                    {
                        case 0:
                            ((VM_IntVal)bind_forward.Source).ValidRange = new[] { tool.FwdDelay_down, tool.FwdDelay_up };
                            break;

                        case 1:
                            ((VM_IntVal)bind_hello.Source).ValidRange = new[] { tool.HelloTime_down, tool.HelloTime_up };
                            break;

                        case 2:
                            ((VM_IntVal)bind_maxage.Source).ValidRange = new[] { tool.MaxAge_down, tool.MaxAge_up };
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The default -1 marks an unset value, and all three timer properties share the same
        /// change handler.
        /// </summary>
        public static readonly DependencyProperty ForwardDelayProperty = DependencyProperty.Register(
                                                                                    "ForwardDelay",
                                                                                    typeof(int),
                                                                                    typeof(VM_RstpConfigTool),
                                                                                    new PropertyMetadata(-1, OnSourceChanged));

        public static readonly DependencyProperty HelloTimeProperty = DependencyProperty.Register(
                                                                                    "HelloTime",
                                                                                    typeof(int),
                                                                                    typeof(VM_RstpConfigTool),
                                                                                    new PropertyMetadata(-1, OnSourceChanged));

        public static readonly DependencyProperty MaxAgeProperty = DependencyProperty.Register(
                                                                                "MaxAge",
                                                                                typeof(int),
                                                                                typeof(VM_RstpConfigTool),
                                                                                new PropertyMetadata(-1, OnSourceChanged));

        public int ForwardDelay
        {
            get { return (int)GetValue(ForwardDelayProperty); }
            set { SetValue(ForwardDelayProperty, value); }
        }

        public int HelloTime
        {
            get { return (int)GetValue(HelloTimeProperty); }
            set { SetValue(HelloTimeProperty, value); }
        }

        public int MaxAge
        {
            get { return (int)GetValue(MaxAgeProperty); }
            set { SetValue(MaxAgeProperty, value); }
        }



    }
}
