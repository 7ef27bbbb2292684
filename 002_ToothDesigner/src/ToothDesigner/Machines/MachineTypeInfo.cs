/*
 * Translates machine type values to and from two external forms: the application and model numbers
 * a controller reports, and the string tags kept in backup JSON. FromData walks a nested switch
 * over private enums whose numbering follows those codes. FromTag and Tag convert between tags and
 * types by member name, and IsSupported marks which types count as supported. Unrecognized input
 * becomes Unknown in FromData and FromTag, whereas IsSupported and Tag throw for a value outside
 * the listed members.
 */
using System;

namespace ToothDesigner.Machines
{
    internal static class MachineTypeInfo
    {
        #region SW

        /// <summary>
        /// Numbering starts at 1, so Cnbs is 1, EtherCan 2, Kbs 3, Nbs 4 and FoodJet 5.
        /// </summary>
        enum AcpuApp : uint
        {
            Cnbs = 1,
            EtherCan,
            Kbs,
            Nbs,
            FoodJet,
        }

        /// <summary>
        /// Model enums start at 0 with a Test entry, so the same model number means a different
        /// machine under each application; the application code must therefore be switched on
        /// first.
        /// </summary>
        enum NbsModel : uint
        {
            Test,
            Nbs300,
            Nbs800,
        }

        enum KbsModel : uint
        {
            Test,
            Kbs100,
        }

        /// <summary>
        /// Member order fixes the codes: Cnbs81 is 3 and Cnbs200 is 6, so inserting a member in the
        /// middle would shift every later model code.
        /// </summary>
        enum CnbsModel : uint
        {
            Test,
            Cnbs80,
            Cnbs100,
            Cnbs81,
            Cnbs101,
            Cnbs82,
            Cnbs200,
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Identifies machine type by provided <paramref name="appType"/> and <paramref name="model"/> IDs.
        /// </summary>
        public static MachineType FromData(uint appType, uint model)
        {
            // Casting an arbitrary uint to the enum never throws. Unlisted codes, and EtherCan (2)
            // or FoodJet (5), fall to the default and yield Unknown.
            switch ((AcpuApp)appType)
            {
                case AcpuApp.Cnbs:
                    // For example, appType 1 with model 6 gives Nbs200, while model 7 or higher
                    // gives Unknown. The Test model of each of the three handled applications
                    // gives InOutTest.
                    switch ((CnbsModel)model)
                    {
                        case CnbsModel.Test:
                            return MachineType.InOutTest;

                        case CnbsModel.Cnbs80:
                            return MachineType.Nbs80;
                        case CnbsModel.Cnbs100:
                            return MachineType.Nbs100;
                        case CnbsModel.Cnbs81:
                            return MachineType.Nbs81;
                        case CnbsModel.Cnbs101:
                            return MachineType.Nbs101;
                        case CnbsModel.Cnbs82:
                            return MachineType.Nbs82;
                        case CnbsModel.Cnbs200:
                            return MachineType.Nbs200;

                        default:
                            return MachineType.Unknown;
                    }

                case AcpuApp.Kbs:
                    switch ((KbsModel)model)
                    {
                        case KbsModel.Test:
                            return MachineType.InOutTest;

                        case KbsModel.Kbs100:
                            return MachineType.Kbs100;

                        default:
                            return MachineType.Unknown;
                    }

                case AcpuApp.Nbs:
                    switch ((NbsModel)model)
                    {
                        case NbsModel.Test:
                            return MachineType.InOutTest;

                        case NbsModel.Nbs300:
                            return MachineType.Nbs300;
                        case NbsModel.Nbs800:
                            return MachineType.Nbs800;

                        default:
                            return MachineType.Unknown;
                    }

                default:
                    return MachineType.Unknown;
            }
        }

        /// <summary>
        /// Parses machine type from provided JSON <paramref name="value"/>.
        /// </summary>
        public static MachineType FromTag(string value)
        {
            // The comparison ignores case under the invariant culture, so "nbs82" and "NBS82" both
            // give Nbs82. A null value compares unequal to every tag and ends as Unknown.
            if (string.Compare(value, "Unknown", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Unknown;
            }

            if (string.Compare(value, "InOutTest", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.InOutTest;
            }

            if (string.Compare(value, "Nbs80", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs80;
            }

            if (string.Compare(value, "Nbs100", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs100;
            }

            if (string.Compare(value, "Nbs81", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs81;
            }

            if (string.Compare(value, "Nbs101", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs101;
            }

            if (string.Compare(value, "Nbs82", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs82;
            }

            if (string.Compare(value, "Nbs200", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs200;
            }

            if (string.Compare(value, "Kbs100", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Kbs100;
            }

            if (string.Compare(value, "Nbs300", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs300;
            }

            if (string.Compare(value, "Nbs800", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return MachineType.Nbs800;
            }

            // Any tag not matched above falls back to Unknown rather than throwing, so a backup
            // naming an unlisted machine still loads.
            return MachineType.Unknown;
        }

        /// <summary>
        /// Returns <c>true</c> if target machine of provided <paramref name="value"/> is supported.
        /// </summary>
        public static bool IsSupported(MachineType value)
        {
            // Unknown, InOutTest, Nbs80, Nbs100 and Kbs100 count as unsupported. A value outside
            // the listed members, such as a cast integer, throws ArgumentOutOfRangeException
            // instead of returning false.
            switch (value)
            {
                case MachineType.Unknown:
                case MachineType.InOutTest:
                case MachineType.Nbs80:
                case MachineType.Nbs100:
                    return false;

                case MachineType.Nbs81:
                case MachineType.Nbs101:
                case MachineType.Nbs82:
                case MachineType.Nbs200:
                    return true;
                
                case MachineType.Kbs100:
                    return false;

                case MachineType.Nbs300:
                case MachineType.Nbs800:
                    return true;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
        }

        /// <summary>
        /// Returns JSON tag for provided <paramref name="value"/>.
        /// </summary>
        public static string Tag(MachineType value)
        {
            // Each result is the member name itself, which is exactly what FromTag matches, so
            // every listed type round-trips. A type missing from this switch throws instead of
            // producing a tag.
            switch (value)
            {
                case MachineType.Unknown:
                    return nameof(MachineType.Unknown);
                case MachineType.InOutTest:
                    return nameof(MachineType.InOutTest);
                case MachineType.Nbs80:
                    return nameof(MachineType.Nbs80);
                case MachineType.Nbs100:
                    return nameof(MachineType.Nbs100);
                case MachineType.Nbs81:
                    return nameof(MachineType.Nbs81);
                case MachineType.Nbs101:
                    return nameof(MachineType.Nbs101);
                case MachineType.Nbs82:
                    return nameof(MachineType.Nbs82);
                case MachineType.Nbs200:
                    return nameof(MachineType.Nbs200);
                case MachineType.Kbs100:
                    return nameof(MachineType.Kbs100);
                case MachineType.Nbs300:
                    return nameof(MachineType.Nbs300);
                case MachineType.Nbs800:
                    return nameof(MachineType.Nbs800);

                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
        }

        #endregion
    }
}
