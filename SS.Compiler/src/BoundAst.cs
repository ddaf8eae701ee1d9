/*
 * Immutable nodes of the bound tree that semantic analysis produces. Every node keeps its source
 * span, and every expression carries a resolved TypeSymbol that is either passed in by the caller
 * or derived from its operands inside the constructor. Type exposes only the kind of that symbol.
 * Constructors are internal, so only this assembly creates nodes, and consumers read them through
 * public getters. BoundProgram is the root and holds the statement list.
 */
namespace SS.Compiler;
/// <summary>
/// Span is fixed at construction. SourceName is never set by the constructor and has an internal
/// setter, so it stays null until assembly code assigns it.
/// </summary>
public abstract class BoundNode { protected BoundNode(SourceSpan span){Span=span;} public SourceSpan Span {get;} public string SourceName {get;internal set;} }
public abstract class BoundStatement:BoundNode { protected BoundStatement(SourceSpan span):base(span){} }
/// <summary>
/// Type is a shortcut for ResolvedType.Kind. ResolvedType keeps the full symbol, including the
/// element types that await and conditional access read.
/// </summary>
public abstract class BoundExpression:BoundNode { protected BoundExpression(SourceSpan span,TypeSymbol resolvedType):base(span){ResolvedType=resolvedType;} public SemanticType Type=>ResolvedType.Kind; public TypeSymbol ResolvedType {get;} }
/// <summary>
/// The expression takes the variable's resolved type, not the type of Value.
/// </summary>
public sealed class BoundAssignmentExpression:BoundExpression { internal BoundAssignmentExpression(VariableSymbol variable,BoundExpression value,SourceSpan span):base(span,variable.ResolvedType){Variable=variable;Value=value;} public VariableSymbol Variable {get;} public BoundExpression Value {get;} }
/// <summary>
/// A range is always typed as an array of Int, whatever Start and End resolve to.
/// </summary>
public sealed class BoundRange:BoundExpression { internal BoundRange(BoundExpression start,BoundExpression end,bool inclusive,SourceSpan span):base(span,TypeSymbol.ArrayOf(TypeSymbol.Int)){Start=start;End=end;IsInclusive=inclusive;} public BoundExpression Start {get;} public BoundExpression End {get;} public bool IsInclusive {get;} }
/// <summary>
/// Typed as the variable itself. IsChecked defaults to true, and Convention stays null when no
/// function symbol is supplied.
/// </summary>
public sealed class BoundIncrement:BoundExpression { internal BoundIncrement(VariableSymbol variable,bool increment,bool prefix,SourceSpan span,bool isChecked=true,FunctionSymbol convention=null):base(span,variable.ResolvedType){Variable=variable;IsIncrement=increment;IsPrefix=prefix;IsChecked=isChecked;Convention=convention;} public VariableSymbol Variable {get;} public bool IsIncrement {get;} public bool IsPrefix {get;} public bool IsChecked {get;} public FunctionSymbol Convention {get;} }
/// <summary>
/// A slice keeps the target's full resolved type, so slicing an array yields the same array type.
/// </summary>
public sealed class BoundSlice:BoundExpression { internal BoundSlice(BoundExpression target,BoundRange range,SourceSpan span):base(span,target.ResolvedType){Target=target;Range=range;} public BoundExpression Target {get;} public BoundRange Range {get;} }
public sealed class BoundProgram:BoundNode { internal BoundProgram(IReadOnlyList<BoundStatement> statements,SourceSpan span):base(span){Statements=statements;} public IReadOnlyList<BoundStatement> Statements {get;} }
public sealed class BoundUnitDeclaration:BoundStatement { internal BoundUnitDeclaration(UnitDefinition unit,SourceSpan span):base(span){Unit=unit;} public UnitDefinition Unit {get;} }
public sealed class BoundUserTypeDeclaration:BoundStatement { internal BoundUserTypeDeclaration(UserTypeSymbol type,SourceSpan span):base(span){Type=type;} public UserTypeSymbol Type {get;} }
/// <summary>
/// The type is built from the declaration plus its type arguments. Null initializer lists become
/// empty lists so consumers can iterate without null checks, while Constructor may stay null.
/// </summary>
public sealed class BoundObjectCreation:BoundExpression { internal BoundObjectCreation(UserTypeSymbol type,IReadOnlyList<TypeSymbol> typeArguments,IReadOnlyList<BoundExpression> arguments,SourceSpan span,FunctionSymbol constructor=null,IReadOnlyList<BoundObjectInitializer> initializers=null,IReadOnlyList<BoundCollectionInitializer> collectionInitializers=null):base(span,TypeSymbol.User(type,typeArguments)){Declaration=type;TypeArguments=typeArguments;Arguments=arguments;Constructor=constructor;Initializers=initializers??[];CollectionInitializers=collectionInitializers??[];} public UserTypeSymbol Declaration {get;} public IReadOnlyList<TypeSymbol> TypeArguments {get;} public IReadOnlyList<BoundExpression> Arguments {get;} public FunctionSymbol Constructor {get;} public IReadOnlyList<BoundObjectInitializer> Initializers {get;} public IReadOnlyList<BoundCollectionInitializer> CollectionInitializers {get;} }
/// <summary>
/// Field, Property and Value are stored exactly as given.
/// </summary>
public sealed class BoundObjectInitializer { internal BoundObjectInitializer(FieldSymbol field,PropertySymbol property,BoundExpression value){Field=field;Property=property;Value=value;} public FieldSymbol Field {get;} public PropertySymbol Property {get;} public BoundExpression Value {get;} }
/// <summary>
/// Each entry pairs one function symbol with the arguments for one collection element.
/// </summary>
public sealed class BoundCollectionInitializer { internal BoundCollectionInitializer(FunctionSymbol function,IReadOnlyList<BoundExpression> arguments){Function=function;Arguments=arguments;} public FunctionSymbol Function {get;} public IReadOnlyList<BoundExpression> Arguments {get;} }
/// <summary>
/// Some takes its optional type from the wrapped value, so Some of an Int is typed Optional of Int.
/// </summary>
public sealed class BoundOptionalSome:BoundExpression { internal BoundOptionalSome(BoundExpression value,SourceSpan span):base(span,TypeSymbol.OptionalOf(value.ResolvedType)){Value=value;} public BoundExpression Value {get;} }
/// <summary>
/// None has no value to infer from, so the caller supplies its type. Ok and Error below do the same
/// because each knows only one side of the result.
/// </summary>
public sealed class BoundOptionalNone:BoundExpression { internal BoundOptionalNone(TypeSymbol optionalType,SourceSpan span):base(span,optionalType) {} }
public sealed class BoundResultOk:BoundExpression { internal BoundResultOk(BoundExpression value,TypeSymbol resultType,SourceSpan span):base(span,resultType){Value=value;} public BoundExpression Value {get;} }
public sealed class BoundResultError:BoundExpression { internal BoundResultError(BoundExpression error,TypeSymbol resultType,SourceSpan span):base(span,resultType){Error=error;} public BoundExpression Error {get;} }
/// <summary>
/// The placeholder stands for the receiver inside WhenPresent and carries only a type and a span.
/// </summary>
public sealed class BoundConditionalReceiver:BoundExpression { internal BoundConditionalReceiver(TypeSymbol type,SourceSpan span):base(span,type) {} }
/// <summary>
/// For a Result receiver, a WhenPresent that is itself a Result with the same second element type
/// keeps its own type. Otherwise the node builds a Result of WhenPresent's type with the receiver's
/// second element type. Any other receiver gives Optional of WhenPresent's type. Example: a Result
/// receiver with second element E and a string WhenPresent gives Result of string and E.
/// </summary>
public sealed class BoundConditionalAccess:BoundExpression { internal BoundConditionalAccess(BoundExpression receiver,BoundConditionalReceiver placeholder,BoundExpression whenPresent,SourceSpan span):base(span,receiver.ResolvedType.Kind==SemanticType.Result?whenPresent.ResolvedType.Kind==SemanticType.Result&&whenPresent.ResolvedType.ElementTypes[1].Equals(receiver.ResolvedType.ElementTypes[1])?whenPresent.ResolvedType:TypeSymbol.ResultOf(whenPresent.ResolvedType,receiver.ResolvedType.ElementTypes[1]):TypeSymbol.OptionalOf(whenPresent.ResolvedType)){Receiver=receiver;Placeholder=placeholder;WhenPresent=whenPresent;} public BoundExpression Receiver {get;} public BoundConditionalReceiver Placeholder {get;} public BoundExpression WhenPresent {get;} }
/// <summary>
/// The type comes from the caller and is not derived from Optional or Fallback.
/// </summary>
public sealed class BoundCoalesce:BoundExpression { internal BoundCoalesce(BoundExpression optional,BoundExpression fallback,TypeSymbol type,SourceSpan span):base(span,type){Optional=optional;Fallback=fallback;} public BoundExpression Optional {get;} public BoundExpression Fallback {get;} }
/// <summary>
/// Statement form of conditional access, so it has no type and WhenPresent is a statement that uses
/// the placeholder.
/// </summary>
public sealed class BoundConditionalAssignment:BoundStatement { internal BoundConditionalAssignment(BoundExpression receiver,BoundConditionalReceiver placeholder,BoundStatement whenPresent,SourceSpan span):base(span){Receiver=receiver;Placeholder=placeholder;WhenPresent=whenPresent;} public BoundExpression Receiver {get;} public BoundConditionalReceiver Placeholder {get;} public BoundStatement WhenPresent {get;} }
/// <summary>
/// A function referenced without a call, with its callable type supplied separately.
/// </summary>
public sealed class BoundMethodGroup:BoundExpression { internal BoundMethodGroup(FunctionSymbol function,TypeSymbol callableType,SourceSpan span):base(span,callableType){Function=function;} public FunctionSymbol Function {get;} }
public sealed class BoundDelegateCall:BoundExpression { internal BoundDelegateCall(BoundExpression target,IReadOnlyList<BoundExpression> arguments,TypeSymbol resultType,SourceSpan span):base(span,resultType){Target=target;Arguments=arguments;} public BoundExpression Target {get;} public IReadOnlyList<BoundExpression> Arguments {get;} }
/// <summary>
/// Captures are kept apart from Parameters, and the callable type comes from the caller.
/// </summary>
public sealed class BoundLambda:BoundExpression { internal BoundLambda(IReadOnlyList<VariableSymbol> parameters,BoundBlock body,IReadOnlyList<VariableSymbol> captures,TypeSymbol callableType,SourceSpan span):base(span,callableType){Parameters=parameters;Body=body;Captures=captures;} public IReadOnlyList<VariableSymbol> Parameters {get;} public BoundBlock Body {get;} public IReadOnlyList<VariableSymbol> Captures {get;} }
/// <summary>
/// The result is always an array of Selector's type.
/// </summary>
public sealed class BoundQuery : BoundExpression { internal BoundQuery(BoundExpression source, VariableSymbol rangeVariable, BoundExpression predicate, IReadOnlyList<BoundQueryFrom> additionalFroms, IReadOnlyList<BoundQueryLet> lets, IReadOnlyList<BoundQueryOrdering> orderings, BoundExpression selector, SourceSpan span) : base(span, TypeSymbol.ArrayOf(selector.ResolvedType)) { Source = source; RangeVariable = rangeVariable; Predicate = predicate; AdditionalFroms = additionalFroms; Lets = lets; Orderings = orderings; Selector = selector; } public BoundExpression Source { get; } public VariableSymbol RangeVariable { get; } public IReadOnlyList<BoundQueryFrom> AdditionalFroms { get; } public BoundExpression Predicate { get; } public IReadOnlyList<BoundQueryLet> Lets { get; } public IReadOnlyList<BoundQueryOrdering> Orderings { get; } public BoundExpression Selector { get; } }
/// <summary>
/// A from clause is a join when OuterKey is set and a group join when GroupVariable is set.
/// ContinuationVariable prefers GroupVariable, so later clauses see the group instead of the single
/// element.
/// </summary>
public sealed class BoundQueryFrom { internal BoundQueryFrom(VariableSymbol variable,BoundExpression source,BoundExpression outerKey=null,BoundExpression innerKey=null,VariableSymbol groupVariable=null){Variable=variable;Source=source;OuterKey=outerKey;InnerKey=innerKey;GroupVariable=groupVariable;} public VariableSymbol Variable { get; } public BoundExpression Source { get; } public BoundExpression OuterKey { get; } public BoundExpression InnerKey { get; } public VariableSymbol GroupVariable { get; } public bool IsJoin=>OuterKey!=null; public bool IsGroupJoin=>GroupVariable!=null; public VariableSymbol ContinuationVariable=>GroupVariable??Variable; }
public sealed class BoundQueryLet { internal BoundQueryLet(VariableSymbol variable,BoundExpression expression){Variable=variable;Expression=expression;} public VariableSymbol Variable { get; } public BoundExpression Expression { get; } }
public sealed class BoundQueryOrdering { internal BoundQueryOrdering(BoundExpression key, bool isDescending) { Key = key; IsDescending = isDescending; } public BoundExpression Key { get; } public bool IsDescending { get; } }
/// <summary>
/// Typed as a tuple of the key type and an array of the element type, so string elements grouped by
/// an Int key give (Int, array of string).
/// </summary>
public sealed class BoundQueryGrouping : BoundExpression { internal BoundQueryGrouping(BoundExpression element, BoundExpression key, SourceSpan span) : base(span, TypeSymbol.TupleOf([key.ResolvedType, TypeSymbol.ArrayOf(element.ResolvedType)])) { Element = element; Key = key; } public BoundExpression Element { get; } public BoundExpression Key { get; } }
/// <summary>
/// Await yields the ElementType of the task's resolved type.
/// </summary>
public sealed class BoundAwait:BoundExpression { internal BoundAwait(BoundExpression task,SourceSpan span):base(span,task.ResolvedType.ElementType){Task=task;} public BoundExpression Task {get;} }
/// <summary>
/// WhenAll, task runs and concurrency calls all take their result type from the caller.
/// </summary>
public sealed class BoundWhenAll:BoundExpression { internal BoundWhenAll(IReadOnlyList<BoundExpression> tasks,TypeSymbol resultType,SourceSpan span):base(span,resultType){Tasks=tasks;} public IReadOnlyList<BoundExpression> Tasks {get;} }
public sealed class BoundTaskRun:BoundExpression { internal BoundTaskRun(BoundExpression work,TypeSymbol resultType,SourceSpan span):base(span,resultType){Work=work;} public BoundExpression Work {get;} }
public sealed class BoundConcurrencyCall:BoundExpression { internal BoundConcurrencyCall(ConcurrencyOperation operation,IReadOnlyList<BoundExpression> arguments,TypeSymbol resultType,SourceSpan span):base(span,resultType){Operation=operation;Arguments=arguments;} public ConcurrencyOperation Operation {get;} public IReadOnlyList<BoundExpression> Arguments {get;} }
/// <summary>
/// Creation needs no operands and is always typed CancellationTokenSource.
/// </summary>
public sealed class BoundCancellationSourceCreation:BoundExpression { internal BoundCancellationSourceCreation(SourceSpan span):base(span,TypeSymbol.CancellationTokenSource) {} }
public sealed class BoundCancellationTokenAccess:BoundExpression { internal BoundCancellationTokenAccess(BoundExpression source,SourceSpan span):base(span,TypeSymbol.CancellationToken){Source=source;} public BoundExpression Source {get;} }
/// <summary>
/// IsCancellationRequested yields Bool, and every other cancellation operation yields Unit.
/// </summary>
public sealed class BoundCancellationOperation:BoundExpression { internal BoundCancellationOperation(BoundExpression target,CancellationOperation operation,SourceSpan span):base(span,operation==CancellationOperation.IsCancellationRequested?TypeSymbol.Bool:TypeSymbol.Unit){Target=target;Operation=operation;} public BoundExpression Target {get;} public CancellationOperation Operation {get;} }
/// <summary>
/// The resolved type is passed in and is not read from the field symbol. Property access below does
/// the same.
/// </summary>
public sealed class BoundFieldAccess:BoundExpression { internal BoundFieldAccess(BoundExpression target,FieldSymbol field,TypeSymbol resolvedType,SourceSpan span):base(span,resolvedType){Target=target;Field=field;} public BoundExpression Target {get;} public FieldSymbol Field {get;} }
public sealed class BoundPropertyAccess:BoundExpression { internal BoundPropertyAccess(BoundExpression target,PropertySymbol property,TypeSymbol resolvedType,SourceSpan span):base(span,resolvedType){Target=target;Property=property;} public BoundExpression Target {get;} public PropertySymbol Property {get;} }
/// <summary>
/// Event access is typed by the event symbol's own Type.
/// </summary>
public sealed class BoundEventAccess:BoundExpression { internal BoundEventAccess(BoundExpression target,EventSymbol @event,SourceSpan span):base(span,@event.Type){Target=target;Event=@event;} public BoundExpression Target {get;} public EventSymbol Event {get;} }
