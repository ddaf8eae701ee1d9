/*
 * Checks that a row-major table of features and targets is well formed, fills missing feature
 * values with means from chosen training rows, and trains a small tanh network for regression.
 * MeanImputer.Fit calls Validate on the dataset first, so the imputer relies on its shape rules.
 * Its fingerprint records which training rows fed the means. DenseNetwork.Create draws initial
 * weights from the seed and Predict runs one forward pass. Train returns a new network and leaves
 * the one it was called on unchanged.
 */
using System.Security.Cryptography; using System.Text;
namespace SS.Compiler;
public enum MissingValuePolicy{Reject,Impute}
/// <summary>
/// Features holds Rows×Columns values row by row, and Columns is taken from Schema. Infinities
/// always fail. NaN passes as a missing feature unless the policy is Reject, while targets must be
/// finite under every policy. Feature names are compared ordinally, so names that differ only in
/// case count as distinct.
/// </summary>
public sealed record ScientificDataset(double[] Features,double[] Targets,int Rows,IReadOnlyList<FeatureSchema> Schema,string Lineage,MissingValuePolicy MissingValues=MissingValuePolicy.Reject){public int Columns=>Schema.Count;public void Validate(){if(Rows<2||Columns==0||Features.Length!=Rows*Columns||Targets.Length!=Rows)throw new ScientificMlException("SS4950","Dataset shape is inconsistent or contains fewer than two rows.");if(string.IsNullOrWhiteSpace(Lineage)||Schema.Any(s=>string.IsNullOrWhiteSpace(s.Name)||string.IsNullOrWhiteSpace(s.Unit))||Schema.Select(s=>s.Name).Distinct(StringComparer.Ordinal).Count()!=Columns)throw new ScientificMlException("SS4950","Dataset schema and lineage must be nonempty and feature names unique.");if(Targets.Any(x=>!double.IsFinite(x))||Features.Any(double.IsInfinity)||MissingValues==MissingValuePolicy.Reject&&Features.Any(double.IsNaN))throw new ScientificMlException("SS4950","Dataset contains values forbidden by its missing-value policy.");}}
public sealed record DatasetPartitions(int[] Training,int[] Validation,int[] Test,long Seed);
/// <summary>
/// Fit averages each column over the given training rows only and skips NaN. For example, a column
/// holding 2, NaN and 4 in those rows gets mean 3, and a column with no non-NaN value throws.
/// Transform replaces each NaN in a row with the mean at the same position and returns a new array.
/// </summary>
public sealed record MeanImputer(double[] Means,string TrainingFingerprint){public static MeanImputer Fit(ScientificDataset dataset,IReadOnlyList<int> training){dataset.Validate();ValidateIndices(dataset.Rows,training);var means=new double[dataset.Columns];for(int c=0;c<means.Length;c++){double sum=0;int count=0;foreach(int r in training){double v=dataset.Features[r*dataset.Columns+c];if(!double.IsNaN(v)){sum+=v;count++;}}if(count==0)throw new ScientificMlException("SS4951","Training feature '"+dataset.Schema[c].Name+"' is entirely missing.");means[c]=sum/count;}return new(means,Fingerprint(training));}public double[] Transform(double[] row){if(row.Length!=Means.Length)throw new ScientificMlException("SS4951","Imputer row shape is inconsistent.");return row.Select((v,i)=>double.IsNaN(v)?Means[i]:v).ToArray();}
/// <summary>
/// Duplicate indices are rejected so that no row counts twice in a mean.
/// </summary>
static void ValidateIndices(int rows,IReadOnlyList<int> indices){if(indices.Count==0||indices.Any(i=>i<0||i>=rows)||indices.Distinct().Count()!=indices.Count)throw new ScientificMlException("SS4951","Training indices must be nonempty, unique and in range.");}
/// <summary>
/// The hash covers the indices in the order given, so [1,2] and [2,1] give different fingerprints
/// even though they yield the same means.
/// </summary>
static string Fingerprint(IReadOnlyList<int> indices)=>Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(string.Join(",",indices)))).ToLowerInvariant();}
/// <summary>
/// Weights are flat arrays, input-to-hidden at i*Hidden+j and hidden-to-output at j*Outputs+k.
/// Initial weights lie within ±1/√fan-in, biases start at zero, and only the low 32 bits of Seed
/// reach Random. Train reshuffles rows each epoch with a Fisher–Yates pass seeded from Seed, so
/// repeated calls repeat the order. Squared-error gradients, averaged over outputs, are summed per
/// mini-batch and scaled by learningRate/len. With 10 rows and batchSize 4, the batches hold 4, 4
/// and 2 rows. The len*l2 term gives weight decay of learningRate*l2 per step, applied to weights
/// but not biases.
/// </summary>
public sealed record DenseNetwork(int Inputs,int Hidden,int Outputs,double[] InputWeights,double[] HiddenBiases,double[] OutputWeights,double[] OutputBiases,long Seed){public static DenseNetwork Create(int inputs,int hidden,int outputs,long seed){if(inputs<=0||hidden<=0||outputs<=0||seed<=0)throw new ScientificMlException("SS4952","Dense-network dimensions and seed must be positive.");var rng=new Random(unchecked((int)seed));return new(inputs,hidden,outputs,Enumerable.Range(0,inputs*hidden).Select(_=>(rng.NextDouble()*2-1)/Math.Sqrt(inputs)).ToArray(),new double[hidden],Enumerable.Range(0,hidden*outputs).Select(_=>(rng.NextDouble()*2-1)/Math.Sqrt(hidden)).ToArray(),new double[outputs],seed);}public void Validate(){if(Inputs<=0||Hidden<=0||Outputs<=0||InputWeights.Length!=Inputs*Hidden||HiddenBiases.Length!=Hidden||OutputWeights.Length!=Hidden*Outputs||OutputBiases.Length!=Outputs||(InputWeights.Concat(HiddenBiases).Concat(OutputWeights).Concat(OutputBiases)).Any(x=>!double.IsFinite(x)))throw new ScientificMlException("SS4952","Dense-network parameter shape or finiteness is invalid.");}public double[] Predict(double[] input){Validate();if(input.Length!=Inputs||input.Any(x=>!double.IsFinite(x)))throw new ScientificMlException("SS4952","Dense input shape or finiteness is invalid.");var h=new double[Hidden];for(int j=0;j<Hidden;j++){double sum=HiddenBiases[j];for(int i=0;i<Inputs;i++)sum+=input[i]*InputWeights[i*Hidden+j];h[j]=Math.Tanh(sum);}var output=new double[Outputs];for(int k=0;k<Outputs;k++){output[k]=OutputBiases[k];for(int j=0;j<Hidden;j++)output[k]+=h[j]*OutputWeights[j*Outputs+k];}return output;}public DenseNetwork Train(double[] features,double[] targets,int rows,int epochs,int batchSize,double learningRate,double l2){Validate();if(rows<2||features.Length!=rows*Inputs||targets.Length!=rows*Outputs||epochs<=0||batchSize<=0||batchSize>rows||learningRate<=0||l2<0||features.Concat(targets).Any(x=>!double.IsFinite(x)))throw new ScientificMlException("SS4953","Dense training data or controls are invalid.");double[] win=(double[])InputWeights.Clone(),bin=(double[])HiddenBiases.Clone(),wout=(double[])OutputWeights.Clone(),bout=(double[])OutputBiases.Clone();int[] order=Enumerable.Range(0,rows).ToArray();var rng=new Random(unchecked((int)Seed));for(int epoch=0;epoch<epochs;epoch++){for(int i=rows-1;i>0;i--){int j=rng.Next(i+1);(order[i],order[j])=(order[j],order[i]);}for(int start=0;start<rows;start+=batchSize){int len=Math.Min(batchSize,rows-start);var gw=new double[win.Length];var gb=new double[bin.Length];var gwo=new double[wout.Length];var gbo=new double[bout.Length];for(int n=start;n<start+len;n++){int r=order[n];var h=new double[Hidden];for(int j=0;j<Hidden;j++){double sum=bin[j];for(int i=0;i<Inputs;i++)sum+=features[r*Inputs+i]*win[i*Hidden+j];h[j]=Math.Tanh(sum);}var outv=new double[Outputs];for(int k=0;k<Outputs;k++){outv[k]=bout[k];for(int j=0;j<Hidden;j++)outv[k]+=h[j]*wout[j*Outputs+k];}var dh=new double[Hidden];for(int k=0;k<Outputs;k++){double dz=2*(outv[k]-targets[r*Outputs+k])/Outputs;gbo[k]+=dz;for(int j=0;j<Hidden;j++){gwo[j*Outputs+k]+=dz*h[j];dh[j]+=dz*wout[j*Outputs+k];}}for(int j=0;j<Hidden;j++){dh[j]*=1-h[j]*h[j];gb[j]+=dh[j];for(int i=0;i<Inputs;i++)gw[i*Hidden+j]+=dh[j]*features[r*Inputs+i];}}double scale=learningRate/len;for(int i=0;i<win.Length;i++)win[i]-=scale*(gw[i]+len*l2*win[i]);for(int i=0;i<bin.Length;i++)bin[i]-=scale*gb[i];for(int i=0;i<wout.Length;i++)wout[i]-=scale*(gwo[i]+len*l2*wout[i]);for(int i=0;i<bout.Length;i++)bout[i]-=scale*gbo[i];}}return this with{InputWeights=win,HiddenBiases=bin,OutputWeights=wout,OutputBiases=bout};}}
