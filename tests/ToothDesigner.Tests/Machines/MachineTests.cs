/*
 * Checks how a machine identity maps to a configuration. MachineTypeInfo.FromData turns an
 * application code and a model number into a type, and Machine.DefaultFromId builds that type's
 * default IMachine. Machine.SetNewMachine installs an id with a copy of its config and raises
 * Changed. Further tests cover which parameters and BMS types each Nbs model allows, and which CNC
 * line generator a model gets.
 */
using System;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Machines
{
    public class MachineTests
    {
        private const uint AppCnbs = 1, AppKbs = 3, AppNbs = 4;

        /// <summary>
        /// Always uses SupportedModelVersion, so only the application code and the model number
        /// vary.
        /// </summary>
        private static IMachine FromData(uint app, uint model) =>
            Machine.DefaultFromId(new MachineId(MachineTypeInfo.FromData(app, model), MachineId.SupportedModelVersion));

        [Fact]
        public void IdentityGivesThatModelsConfigAndLimits()
        {
            var nbs300 = FromData(AppNbs, 1);
            Assert.Equal(MachineType.Nbs300, ((Nbs)nbs300).Model);
            Assert.Equal(BmsType.TPES, nbs300.BMS);
            Assert.True(nbs300.Orovnavac);
            Assert.Equal(97.0, nbs300.LimXP);
            Assert.Equal(-100.0, nbs300.LimZN);

            var nbs81 = FromData(AppCnbs, 3);
            Assert.Equal(MachineType.Nbs81, ((Nbs)nbs81).Model);
            Assert.Equal(BmsType.CPPI, nbs81.BMS);
            Assert.False(nbs81.Orovnavac);
            Assert.Equal(35.0, nbs81.LimXP);
            Assert.Equal(6000.0, nbs81.VMaxMmM);
        }

        [Fact]
        public void IdentityWithoutModelIsRefused()
        {
            // An application code with no model gives a type that IsSupported rejects, and
            // DefaultFromId throws ArgumentException for it. It throws the same for model numbers
            // 0 and 9 under AppNbs.
            Assert.False(MachineTypeInfo.IsSupported(MachineTypeInfo.FromData(AppKbs, 1)));
            Assert.Throws<ArgumentException>(() => FromData(AppKbs, 1));
            Assert.Throws<ArgumentException>(() => FromData(AppNbs, 0));
            Assert.Throws<ArgumentException>(() => FromData(AppNbs, 9));
        }

        [Fact]
        public void SetNewMachineCopiesConfigAndRaisesChanged()
        {
            var machine = new Machine();
            var id = new MachineId(MachineType.Nbs800, MachineId.SupportedModelVersion);
            var config = Machine.DefaultFromId(id);
            // Changed after DefaultFromId, so the LimXP assert below shows SetNewMachine keeps the
            // values it is given and not the defaults.
            config.LimXP = 50;
            var raised = 0;
            machine.Changed += (s, e) => raised++;

            machine.SetNewMachine(id, config);

            Assert.Equal(1, raised);
            Assert.Same(id, machine.Id);
            // The installed config is a different object holding the same values.
            Assert.NotSame(config, machine.Config);
            Assert.Equal(MachineType.Nbs800, ((Nbs)machine.Config).Model);
            Assert.Equal(50.0, machine.Config.LimXP);
        }

        [Fact]
        public void ModelDecidesAllowedParametersAndBms()
        {
            var nbs200 = new Nbs(MachineType.Nbs200, MachineId.SupportedModelVersion);
            var nbs300 = new Nbs(MachineType.Nbs300, MachineId.SupportedModelVersion);
            Assert.True(nbs200.IsParameterAllowed(ToothParameter.Roztec));
            Assert.False(nbs200.IsParameterAllowed(ToothParameter.PrvniPostrk));
            Assert.True(nbs300.IsParameterAllowed(ToothParameter.PrvniPostrk));

            Assert.True(nbs200.IsBmsAllowed(BmsType.CEEI));
            Assert.False(nbs300.IsBmsAllowed(BmsType.CEEI));
            Assert.True(nbs300.IsBmsAllowed(BmsType.TPES));
            // These use model version 8 instead of SupportedModelVersion, and BMS permission is
            // still decided by the model.
            Assert.False(new Nbs(MachineType.Nbs81, 8).IsBmsAllowed(BmsType.TPES));
            Assert.True(new Nbs(MachineType.Nbs80, 8).IsBmsAllowed(BmsType.CPPI));

            Assert.True(nbs200.AllowDresser);
            Assert.True(nbs200.AllowPositionDisplay);
        }

        [Fact]
        public void GeneratorFollowsModelAndModelWithoutOneIsNotSupported()
        {
            var machine = new Machine();
            // Installs the type's default config the way any caller of SetNewMachine would, before
            // a generator is requested.
            void Use(MachineType type)
            {
                var id = new MachineId(type, MachineId.SupportedModelVersion);
                machine.SetNewMachine(id, Machine.DefaultFromId(id));
            }

            Use(MachineType.Nbs800);
            // Nbs800 gets CncLinesNbs300, Nbs82 gets plain CncLines, and Nbs100 gets none, so
            // CreateCncGenerator throws NotSupportedException for it.
            Assert.IsType<CncLinesNbs300>(machine.CreateCncGenerator());
            Use(MachineType.Nbs82);
            Assert.IsType<CncLines>(machine.CreateCncGenerator());
            Use(MachineType.Nbs100);
            Assert.Throws<NotSupportedException>(() => machine.CreateCncGenerator());
        }
    }
}
