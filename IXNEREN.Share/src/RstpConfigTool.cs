/*
 * Holds the three RSTP timer values and derives, from the current trio, the range each one may
 * take without breaking the relation to the others. Every setter clamps its input into a fixed
 * per-timer range instead of rejecting it. UpdateRange has to be called after the values are set.
 * It fills the six bound properties, which are clamped by the same fixed limits. The constructor
 * only stores values, so the bounds stay 0 until UpdateRange runs.
 */
using System;

namespace IXNEREN.Share
{
    public class RstpConfigTool
    {
        /// <summary>
        /// Values pass through the clamping setters, so a MaxAge of 50 is stored as 40.
        /// </summary>
        public RstpConfigTool(int MaxAge, int HelloTime, int FwdDelay)
        {
            this.MaxAge = MaxAge;
            this.HelloTime = HelloTime;
            this.FwdDelay = FwdDelay;
        }

        /// <summary>
        /// Fixed limits are max age 6 to 40, hello time 1 to 2, and forward delay 4 to 30.
        /// </summary>
        private const int _MaxAge_min = 6;
        private const int _MaxAge_max = 40;
        private const int _HelloTime_min = 1;
        private const int _HelloTime_max = 2;
        private const int _FwdDelay_min = 4;
        private const int _FwdDelay_max = 30;

        private int _MaxAge;
        private int _HelloTime;
        private int _FwdDelay;

        public void UpdateRange()
        {
            // Max age must lie between 2*(HelloTime+1) and 2*(FwdDelay-1). For example, HelloTime
            // 2 and FwdDelay 15 give 6 to 28.
            MaxAge_down = 2 * (HelloTime + 1);
            MaxAge_up = 2 * (FwdDelay - 1);

            HelloTime_down = 1;
            // This is the same relation solved for hello time, with integer division flooring odd
            // values. MaxAge 20 gives 9, which the setter clamps to 2; MaxAge 7 gives 2.
            HelloTime_up = (MaxAge / 2) - 1;

            // Forward delay's lower bound is ceil(MaxAge/2)+1, computed in decimal so a half
            // rounds up. MaxAge 20 gives 11 and MaxAge 21 gives 12.
            FwdDelay_down = (int)Math.Ceiling((decimal)MaxAge / 2.0M) + 1;
            // The fixed maximum of 30 applies because nothing here limits forward delay from
            // above.
            FwdDelay_up = _FwdDelay_max;
        }

        public int MaxAge
        {
            get { return _MaxAge; }
            set
            {
                // Out-of-range input is clamped to the nearest limit; for example, 3 becomes 6 and
                // 45 becomes 40.
                if (value >= _MaxAge_min && value <= _MaxAge_max)
                {
                    _MaxAge = value;
                }
                else
                {
                    if(value < _MaxAge_min)
                    {
                        _MaxAge = _MaxAge_min;
                    }
                    else if(value > _MaxAge_max)
                    {
                        _MaxAge = _MaxAge_max;
                    }
                }
            }
        }

        public int FwdDelay
        {
            get { return _FwdDelay; }
            set
            {
                // Clamped the same way, so 2 becomes 4 and 35 becomes 30.
                if (value >= _FwdDelay_min && value <= _FwdDelay_max)
                {
                    _FwdDelay = value;
                }
                else
                {
                    if (value < _FwdDelay_min)
                    {
                        _FwdDelay = _FwdDelay_min;
                    }
                    else if (value > _FwdDelay_max)
                    {
                        _FwdDelay = _FwdDelay_max;
                    }
                }
            }
        }

        public int HelloTime
        {
            get { return _HelloTime; }
            set
            {
                // Only 1 or 2 survive, so 0 becomes 1 and 5 becomes 2.
                if (value >= _HelloTime_min && value <= _HelloTime_max)
                {
                    _HelloTime = value;
                }
                else
                {
                    if (value < _HelloTime_min)
                    {
                        _HelloTime = _HelloTime_min;
                    }
                    else if (value > _HelloTime_max)
                    {
                        _HelloTime = _HelloTime_max;
                    }
                }
            }
        }

        /// <summary>
        /// Bounds reuse the timer's own limits. With HelloTime 1, the computed 4 is stored as 6.
        /// </summary>
        private int _MaxAge_down;
        public int MaxAge_down
        {
            get { return _MaxAge_down; }
            set
            {
                if (value >= _MaxAge_min && value <= _MaxAge_max)
                {
                    _MaxAge_down = value;
                }
                else
                {
                    if (value < _MaxAge_min)
                    {
                        _MaxAge_down = _MaxAge_min;
                    }
                    else if (value > _MaxAge_max)
                    {
                        _MaxAge_down = _MaxAge_max;
                    }
                }
            }
        }

        private int _MaxAge_up;
        /// <summary>
        /// FwdDelay 30 gives 58, which is stored as 40, and FwdDelay 4 gives exactly 6.
        /// </summary>
        public int MaxAge_up
        {
            get { return _MaxAge_up; }
            set
            {
                if (value >= _MaxAge_min && value <= _MaxAge_max)
                {
                    _MaxAge_up = value;
                }
                else
                {
                    if (value < _MaxAge_min)
                    {
                        _MaxAge_up = _MaxAge_min;
                    }
                    else if (value > _MaxAge_max)
                    {
                        _MaxAge_up = _MaxAge_max;
                    }
                }
            }
        }

        private int _FwdDelay_down;
        /// <summary>
        /// Since MaxAge is at least 6, the computed value is at least 4, so only the upper clamp
        /// can apply: MaxAge 40 gives 21.
        /// </summary>
        public int FwdDelay_down
        {
            get { return _FwdDelay_down; }
            set
            {
                if (value >= _FwdDelay_min && value <= _FwdDelay_max)
                {
                    _FwdDelay_down = value;
                }
                else
                {
                    if (value < _FwdDelay_min)
                    {
                        _FwdDelay_down = _FwdDelay_min;
                    }
                    else if (value > _FwdDelay_max)
                    {
                        _FwdDelay_down = _FwdDelay_max;
                    }
                }
            }
        }

        private int _FwdDelay_up;
        public int FwdDelay_up
        {
            get { return _FwdDelay_up; }
            set
            {
                if (value >= _FwdDelay_min && value <= _FwdDelay_max)
                {
                    _FwdDelay_up = value;
                }
                else
                {
                    if (value < _FwdDelay_min)
                    {
                        _FwdDelay_up = _FwdDelay_min;
                    }
                    else if (value > _FwdDelay_max)
                    {
                        _FwdDelay_up = _FwdDelay_max;
                    }
                }
            }
        }

        private int _HelloTime_down;
        /// <summary>
        /// UpdateRange always sets this to 1.
        /// </summary>
        public int HelloTime_down
        {
            get { return _HelloTime_down; }
            set
            {
                if (value >= _HelloTime_min && value <= _HelloTime_max)
                {
                    _HelloTime_down = value;
                }
                else
                {
                    if (value < _HelloTime_min)
                    {
                        _HelloTime_down = _HelloTime_min;
                    }
                    else if (value > _HelloTime_max)
                    {
                        _HelloTime_down = _HelloTime_max;
                    }
                }
            }
        }

        private int _HelloTime_up;
        /// <summary>
        /// Since MaxAge is at least 6, MaxAge/2-1 is at least 2, so after clamping UpdateRange
        /// always leaves this at 2.
        /// </summary>
        public int HelloTime_up
        {
            get { return _HelloTime_up; }
            set
            {
                if (value >= _HelloTime_min && value <= _HelloTime_max)
                {
                    _HelloTime_up = value;
                }
                else
                {
                    if (value < _HelloTime_min)
                    {
                        _HelloTime_up = _HelloTime_min;
                    }
                    else if (value > _HelloTime_max)
                    {
                        _HelloTime_up = _HelloTime_max;
                    }
                }
            }
        }
    }
}
