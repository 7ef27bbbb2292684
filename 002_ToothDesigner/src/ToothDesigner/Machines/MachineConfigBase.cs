/*
 * Holds the eight settings shared by machine configurations (BMS, the four Lim values, Orovnavac,
 * VMaxMmM and VMinMmM), and CopyFrom lets one configuration take all of them over from another.
 */
namespace ToothDesigner.Machines
{
    internal abstract class MachineConfigBase : IMachineConfig
    {
        #region Properties

        public BmsType BMS { get; set; }

        public double LimXN { get; set; }

        public double LimXP { get; set; }

        public double LimZN { get; set; }

        public double LimZP { get; set; }

        public bool Orovnavac { get; set; }

        public double VMaxMmM { get; set; }

        public double VMinMmM { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Assigns each of the eight settings, BMS included, so the two configurations match
        /// afterwards.
        /// </summary>
        public void CopyFrom(IMachineConfig config)
        {
            LimXN = config.LimXN;
            LimXP = config.LimXP;
            LimZN = config.LimZN;
            LimZP = config.LimZP;
            Orovnavac = config.Orovnavac;
            VMaxMmM = config.VMaxMmM;
            VMinMmM = config.VMinMmM;
            BMS = config.BMS;
        }

        #endregion
    }
}
