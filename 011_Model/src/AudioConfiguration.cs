/*
 * Wraps the shared Config state as an audio configuration that can be built from constructor
 * arguments, from XML or from a CAudioConfiguration. It can be written back out as XML or as a
 * CAudioConfiguration. Every constructor delegates to the base class, so all state lives in Config
 * fields, which GetRmrObject reads directly when it fills the outgoing object. Serialize nests the
 * base XML inside an AudioConfiguration element, which is the shape the XElement constructor
 * unwraps by passing its Config child to the base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Common;
using Common.Interfaces;
using IxteLix;

namespace Model {
    public class AudioConfiguration : Config, Common.Interfaces.ISerialize {
        public AudioConfiguration(string name, UInt32 ID,
            List<LogicalComponent> logicalMicsInSubroom,
            List<LogicalComponent> nonMicsInSubroom,
            ICommandConsumer commandConsumer)
            : base(name, ID, logicalMicsInSubroom, nonMicsInSubroom, commandConsumer)
        {
           //do nothing
        }

        /// <summary>
        /// Expects the element written by Serialize: the base data sits in the Config child, not on
        /// this element itself.
        /// </summary>
        public AudioConfiguration(XElement audioconfigElement)
            : base(audioconfigElement.Element("Config")) {
            ///do nothing else
        }

        public AudioConfiguration(CAudioConfiguration cAudioConfig, ICommandConsumer commandConsumer = null)
            : base(cAudioConfig, commandConsumer)
        {
            //do nothing
        }

        public override XElement Serialize()
        {
            XElement audioConfigElement = new XElement("AudioConfiguration");           
            audioConfigElement.Add(base.Serialize());            

            return audioConfigElement;
        }

        /// <summary>
        /// Builds a new exchange object field by field. ID and name are copied, and crosspoints and
        /// Dante inputs and outputs come from base helpers. Then each property category is fetched
        /// by its data type, followed by matrix events, references and event actions.
        /// </summary>
        public CAudioConfiguration GetRmrObject()
        {
            CAudioConfiguration cAudioConfig = new CAudioConfiguration();

            // Base Config
            cAudioConfig.ID = this._ID;
            cAudioConfig.Name = this._name;
            cAudioConfig.Crosspoints = GetCrosspointObjectArray();
            cAudioConfig.DanteInput = GetDanteInputsArray();
            cAudioConfig.DanteOutput = GetDanteOutputsArray();

            // Properties
            Array propArray;
            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.MICROPHONE_PROP_DATA);
            // Each category is assigned only when the base returns an array, and on null the new
            // object's own value for that property stays. The cast needs the returned array to be
            // of that element type.
            if (propArray != null)
                cAudioConfig.Microphones = (CMicrophone[])propArray;

            // Properties
            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.BASIC_MICROPHONE_PROP_DATA);
            if (propArray != null)
                cAudioConfig.BasicMicrophones = (CBasicMicrophone[])propArray;

            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.INPUT_PROP_DATA);
            if (propArray != null)
                cAudioConfig.Inputs = (CInput[])propArray;
            
            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.OUTPUT_PROP_DATA);
            if (propArray != null)
                cAudioConfig.Outputs = (COutput[])propArray;
            
            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.SUBMIX_PROP_DATA);
            if (propArray != null)
                cAudioConfig.Submixes = (CSubmix[])propArray;
            
            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.FADER_PROP_DATA);
            if (propArray != null)
                cAudioConfig.Faders = (CFader[])propArray;
            
            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.TELCO_RX_PROP_DATA);
            if (propArray != null)
                cAudioConfig.TelcoReceives = (CTelcoReceive[])propArray;
            
            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.TELCO_TX_PROP_DATA);
            if (propArray != null)
                cAudioConfig.TelcoTransmits = (CTelcoTransmit[])propArray;

            propArray = GetChannelPropertyObjectsArray(Constants.EDataType.OUTPUT_GPIO_RELAY_PROP_DATA);
            if (propArray != null)
                cAudioConfig.OutputGRs = (COutputGR[])propArray;                                          
            
            propArray = GetConvergeMatrixEventsArray();
            if (propArray != null)
                cAudioConfig.ConvergeMatrixEvents = (CConvergeMatrixEvent[])propArray;
            
            // AEC Refs
            cAudioConfig.AECRefs = GetAECRefsObjectArray();

            // Event actions are assigned without a null check, unlike the property arrays, so
            // whatever the base returns is stored.
            cAudioConfig.EventActions = this.GetEventActionArray();

            return cAudioConfig;
        }

        /// <summary>
        /// Both crosspoint collections are emptied before the base import runs, so afterwards only
        /// the crosspoints that the import adds are present.
        /// </summary>
        public void ImportConfigObjects(Config config)
        {
            //Clear any existing crosspoint
            this._crosspoints.Clear();            
            this._crosspointsOutputs.Clear();
            base.ImportConfigPropObjectsAndCrosspoints(config, true, true);
        }
    }
}
